/*
 * Creates and configures materials through a single MTV3D65 TVMaterialFactory and keeps their
 * handles in scenery and landscape collections. The constructor sets up only the scenery planet
 * material. The landscape material is built only when LoadLandscapeMaterials is called with a map,
 * whose material parameters supply its colours and power.
 */
using System;

using MTV3D65;

using Game.BO;

namespace Game.Handlers
{
    public class MaterialHandler
    {
        String _GamePath;
        TVMaterialFactory _MaterialFactory;
        MaterialCollection_Scenery _MaterialCollection_Scenery;
        MaterialCollection_Landscape _MaterialCollection_Landscape;

        public MaterialHandler(String GamePath)
        {
            _GamePath = GamePath;
            _MaterialFactory = new TVMaterialFactory();
            _MaterialCollection_Scenery = new MaterialCollection_Scenery();
            _MaterialCollection_Landscape = new MaterialCollection_Landscape();

            // Because this runs during construction, PlanetMaterial is already configured when the
            // constructor returns.
            LoadAllMaterials();
        }
        public void LoadAllMaterials()
        {
            LoadSceneryMaterials(_GamePath);
        }



        /// <summary>
        /// The values are fixed: ambient grey 0.1, diffuse grey 0.8 with alpha 0.8, specular grey
        /// 0.8, power 20, and no emission.
        /// </summary>
        public void LoadSceneryMaterials(string Path)
        {
            _MaterialCollection_Scenery.PlanetMaterial = _MaterialFactory.CreateMaterial("PlanetMat");
            _MaterialFactory.SetAmbient(_MaterialCollection_Scenery.PlanetMaterial, 0.1f, 0.1f, 0.1f, 1.0f);
            _MaterialFactory.SetDiffuse(_MaterialCollection_Scenery.PlanetMaterial, 0.8f, 0.8f, 0.8f, 0.8f);
            _MaterialFactory.SetSpecular(_MaterialCollection_Scenery.PlanetMaterial, 0.8f, 0.8f, 0.8f, 1.0f);
            _MaterialFactory.SetPower(_MaterialCollection_Scenery.PlanetMaterial, 20.0f);
            _MaterialFactory.SetEmissive(_MaterialCollection_Scenery.PlanetMaterial, 0.0f, 0.0f, 0.0f, 1.0f);
        }

        /// <summary>
        /// Copies the map's ambient, diffuse, specular and emissive colours with alpha forced to
        /// 1.0, plus its Power. Map and MaterialParameters are dereferenced, so neither may be
        /// null. Each call creates a new material and overwrites the stored handle.
        /// </summary>
        public void LoadLandscapeMaterials(string Path, MapBO Map)
        {
            _MaterialCollection_Landscape.LandscapeMaterial = _MaterialFactory.CreateMaterial("LandscapeMat");
            _MaterialFactory.SetAmbient(_MaterialCollection_Landscape.LandscapeMaterial, Map.MaterialParameters.AmbientColor.r, Map.MaterialParameters.AmbientColor.g, Map.MaterialParameters.AmbientColor.b, 1.0f);
            _MaterialFactory.SetDiffuse(_MaterialCollection_Landscape.LandscapeMaterial, Map.MaterialParameters.DiffuseColor.r, Map.MaterialParameters.DiffuseColor.g, Map.MaterialParameters.DiffuseColor.b, 1.0f);
            _MaterialFactory.SetSpecular(_MaterialCollection_Landscape.LandscapeMaterial, Map.MaterialParameters.SpecularColor.r, Map.MaterialParameters.SpecularColor.g, Map.MaterialParameters.SpecularColor.b, 1.0f);
            _MaterialFactory.SetPower(_MaterialCollection_Landscape.LandscapeMaterial, Map.MaterialParameters.Power);
            _MaterialFactory.SetEmissive(_MaterialCollection_Landscape.LandscapeMaterial, Map.MaterialParameters.EmissiveColor.r, Map.MaterialParameters.EmissiveColor.g, Map.MaterialParameters.EmissiveColor.b, 1.0f);

        }

        /// <summary>
        /// Read-only, so both load methods always use the factory created in the constructor.
        /// </summary>
        public TVMaterialFactory MaterialFactory
        {
            get { return _MaterialFactory; }
        }
        /// <summary>
        /// A replacement collection does not carry over the handle held by the old one.
        /// </summary>
        public MaterialCollection_Scenery MaterialCollection_Scenery
        {
            get { return _MaterialCollection_Scenery; }
            set { _MaterialCollection_Scenery = value; }
        }
        public MaterialCollection_Landscape MaterialCollection_Landscape
        {
            get { return _MaterialCollection_Landscape; }
            set { _MaterialCollection_Landscape = value; }
        }
    }
}
