/*
 * Declares a controller with no fields and a constructor that does nothing.
 */
namespace GarvoLio
{
    public class SizesController
    {
        public SizesController()
        {
            
        }
    }
}
