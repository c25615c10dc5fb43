/*
 * A COM-visible contract with one call that takes a parent window handle and three strings and
 * returns a string result.
 */
using System;
using System.Runtime.InteropServices;

namespace ImageInserter
{
    [ComVisible(true), Guid("5AED78D9-FF62-4d98-B1B8-7961CF14CB20")]
    public interface IImageInsertionPlugin
    {
        String SearchImages(IntPtr ParentHWND, String DalviriaId, String PlantIdentifier, String SearchString);
    }
}
