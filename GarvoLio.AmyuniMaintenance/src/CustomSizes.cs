/*
 * Builds the fixed set of nine paper forms that Installer registers on the printer, each covering
 * the full sheet with no margin.
 */
using System;
using System.Collections.Generic;

namespace GarvoLio.AmyuniMaintenance
{
    /// <summary>
    /// Once constructed it is used as a plain list; Installer.AddCustomPageSizes walks it by index
    /// and passes each entry to AddForm by reference.
    /// </summary>
    internal class CustomSizes : List<NativeMethods.FORM_INFO_1_FOR_ADDING>
    {
        /// <summary>
        /// Capacity 9 matches the nine entries added below, so the list never grows. Sizes are in
        /// thousandths of a millimetre, as the Windows form structures expect: 18 inches × 25.4 mm
        /// = 457.2 mm = 457200, 24 inches = 609600 and 36 inches = 914400.
        /// </summary>
        public CustomSizes()
            : base(9)
        {
            var cSize = new NativeMethods.FORM_INFO_1_FOR_ADDING();
            // Flags 0 marks the entry as a user form, the kind DeleteForm can later remove when
            // Installer replaces it.
            cSize.Flags = 0;
            // The name is the key Installer compares against existing forms; a form already
            // present under this exact name is deleted and added again.
            cSize.pName = "C Size ARCH (18x24)";
            cSize.Size = new NativeMethods.SIZE { width = 457200, height = 609600 };
            // An imageable area equal to the whole sheet, from 0,0 to the width and height, leaves
            // no unprintable border.
            cSize.ImageableArea = new NativeMethods.RECT { left = 0, top = 0, right = 457200, bottom = 609600 };
            base.Add(cSize);
            var dSize = new NativeMethods.FORM_INFO_1_FOR_ADDING();
            dSize.Flags = 0;
            dSize.pName = "D Size ARCH (24x36)";
            dSize.Size = new NativeMethods.SIZE { width = 609600, height = 914400 };
            dSize.ImageableArea = new NativeMethods.RECT { left = 0, top = 0, right = 609600, bottom = 914400 };
            base.Add(dSize);
            var eSize = new NativeMethods.FORM_INFO_1_FOR_ADDING();
            eSize.Flags = 0;
            eSize.pName = "E Size ARCH (36x48)";
            eSize.Size = new NativeMethods.SIZE { width = 914400, height = 1219200 };
            eSize.ImageableArea = new NativeMethods.RECT { left = 0, top = 0, right = 914400, bottom = 1219200 };
            base.Add(eSize);
            // The remaining entries follow the same rule: 30 inches = 762000, 40 = 1016000, 44 =
            // 1117600, 48 = 1219200, 52 = 1320800, 54 = 1371600.
            var custom18x30Size = new NativeMethods.FORM_INFO_1_FOR_ADDING();
            custom18x30Size.Flags = 0;
            custom18x30Size.pName = "Custom (18x30)";
            custom18x30Size.Size = new NativeMethods.SIZE { width = 457200, height = 762000 };
            custom18x30Size.ImageableArea = new NativeMethods.RECT { left = 0, top = 0, right = 457200, bottom = 762000 };
            base.Add(custom18x30Size);
            var custom24x40Size = new NativeMethods.FORM_INFO_1_FOR_ADDING();
            custom24x40Size.Flags = 0;
            custom24x40Size.pName = "Custom (24x40)";
            custom24x40Size.Size = new NativeMethods.SIZE { width = 609600, height = 1016000 };
            custom24x40Size.ImageableArea = new NativeMethods.RECT { left = 0, top = 0, right = 609600, bottom = 1016000 };
            base.Add(custom24x40Size);
            var custom24x44Size = new NativeMethods.FORM_INFO_1_FOR_ADDING();
            custom24x44Size.Flags = 0;
            custom24x44Size.pName = "Custom (24x44)";
            custom24x44Size.Size = new NativeMethods.SIZE { width = 609600, height = 1117600 };
            custom24x44Size.ImageableArea = new NativeMethods.RECT { left = 0, top = 0, right = 609600, bottom = 1117600 };
            base.Add(custom24x44Size);
            var custom24x48Size = new NativeMethods.FORM_INFO_1_FOR_ADDING();
            custom24x48Size.Flags = 0;
            custom24x48Size.pName = "Custom (24x48)";
            custom24x48Size.Size = new NativeMethods.SIZE { width = 609600, height = 1219200 };
            custom24x48Size.ImageableArea = new NativeMethods.RECT { left = 0, top = 0, right = 609600, bottom = 1219200 };
            base.Add(custom24x48Size);
            var custom24x52Size = new NativeMethods.FORM_INFO_1_FOR_ADDING();
            custom24x52Size.Flags = 0;
            custom24x52Size.pName = "Custom (24x52)";
            custom24x52Size.Size = new NativeMethods.SIZE { width = 609600, height = 1320800 };
            custom24x52Size.ImageableArea = new NativeMethods.RECT { left = 0, top = 0, right = 609600, bottom = 1320800 };
            base.Add(custom24x52Size);
            var custom36x54Size = new NativeMethods.FORM_INFO_1_FOR_ADDING();
            custom36x54Size.Flags = 0;
            custom36x54Size.pName = "Custom (36x54)";
            custom36x54Size.Size = new NativeMethods.SIZE { width = 914400, height = 1371600 };
            custom36x54Size.ImageableArea = new NativeMethods.RECT { left = 0, top = 0, right = 914400, bottom = 1371600 };
            base.Add(custom36x54Size);
        }
    }
}
