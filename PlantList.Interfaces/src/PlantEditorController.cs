/*
 * Keeps a copy, made by the plant's Clone, of the plant selected for editing so the editor can be
 * shown it again. Select must run before Rollback; until then, or after Select(null), Rollback
 * passes null to the editor's ShowPlant.
 */
using System;
using GarvoLio;

namespace GarvoLio
{
    public class PlantEditorController
    {
        #region Private Fields

        private IPlantEditor _editor;
        
        private Plant _backup;

        #endregion

        #region Constructors

        public PlantEditorController(IPlantEditor editor)
        {
            if (editor == null)
            {
                throw new ArgumentNullException("editor");
            }

            _editor = editor;
        }

        #endregion

        public void Select(Plant plant)
        {
            if (plant == null)
            {
                _backup = null;
            }
            else
            {
                _backup = plant.Clone() as Plant;
            }
        }

        public void Rollback()
        {
            _editor.ShowPlant(_backup);
        }

    }
}
