/*
 * Turns a category name typed by the user into a PlantCategory and hands it to the creator
 * supplied at construction; a null or empty name instead produces a message through that same
 * creator and nothing is created.
 */
using System;
using GarvoLio;

namespace GarvoLio
{
    public class NewCategoryController
    {
        private ICategoryCreator _creator;

        public NewCategoryController(ICategoryCreator categoryCreator)
        {
            if (categoryCreator == null)
            {
                throw new ArgumentNullException("categoryCreator");
            }

            _creator = categoryCreator;
        }

        public void Create(string category)
        {
            // Names made only of whitespace pass this check.
            if (string.IsNullOrEmpty(category))
            {
                _creator.ShowMessage(Properties.Resources.CategoryCannotBeBlankMessage);
                return;
            }
            
            PlantCategory pc = new PlantCategory(){Name = category};
            
            _creator.OnCategoryCreated(pc);
        }
    }
}
