using System;

using MTV3D65;

using Game.BO;
using Game.General;

namespace Game.Handlers
{
    /// <summary>
    /// Owns the map's landscape, built from its heightmap over the map's grid cells.
    /// </summary>
    public class LandscapeHandler
    {
        String _GamePath;
        TVLandscape _Landscape;

        /// <summary>
        /// The landscape is created empty here and filled by Load once a map is chosen.
        /// </summary>
        public LandscapeHandler(TVScene Scene, String GamePath)
        {
            _GamePath = GamePath;
            _Landscape = Scene.CreateLandscape();
        }

        /// <summary>
        /// Builds the landscape at the origin from Maps\Heightmaps, LandscapeWidth by
        /// LandscapeHeight grid cells large, and gives it its textures, material and LOD distance.
        /// One terrain chunk is 256 world units, so 16 cells of 64 units make 4 chunks.
        /// </summary>
        public void Load(MapBO Map, GameSettingsBO GameSettings, TextureCollection_Landscape tcLandscape, MaterialCollection_Landscape mcLandscape)
        {
            _Landscape.GenerateTerrain(_GamePath + "\\Maps\\Heightmaps\\" + Map.LandscapeHeightmap, CONST_TV_LANDSCAPE_PRECISION.TV_PRECISION_HIGH, Map.LandscapeWidth * Common.GridSize() / 256, Map.LandscapeHeight * Common.GridSize() / 256, 0, 0, 0, false);

            _Landscape.SetTexture(tcLandscape.LandscapeTextureBase);
            _Landscape.AddSplattingTexture(tcLandscape.LandscapeTextureSplatt1, 1, tcLandscape.LandscapeAlphamap1);
            _Landscape.AddSplattingTexture(tcLandscape.LandscapeTextureSplatt2, 2, tcLandscape.LandscapeAlphamap2);
            _Landscape.SetMaterial(mcLandscape.LandscapeMaterial);
            _Landscape.SetLOD(true, GameSettings.LODSwitchDistance);
        }

        public TVLandscape Landscape
        {
            get { return _Landscape; }
        }
    }
}
