using System;
using System.Collections.Generic;
using System.IO;

using MTV3D65;

using Game.BO;

namespace Game.Handlers
{
    /// <summary>
    /// Loads every texture the game uses through one texture factory: interface images, the sky
    /// sphere, the menu scenery and the current map's landscape.
    /// </summary>
    public class TextureHandler
    {
        String _GamePath;
        TVTextureFactory _TexFactory;

        /// <summary>
        /// Entry [0] holds every interface image, named as the GIS files name it.
        /// </summary>
        public List<TextureCollection_Interface> lstTextureCollection_Interface = new List<TextureCollection_Interface>();
        /// <summary>
        /// Entry [0] holds the sky sphere texture.
        /// </summary>
        public List<TextureCollection_Skysphere> lstTextureCollection_Skysphere = new List<TextureCollection_Skysphere>();
        public TextureCollection_Scenery textureCollection_Scenery = new TextureCollection_Scenery();
        /// <summary>
        /// Empty until LoadLandscapeTextures runs for a map.
        /// </summary>
        public TextureCollection_Landscape textureCollection_Landscape = new TextureCollection_Landscape();

        /// <summary>
        /// Creates the factory and loads the interface, sky sphere and scenery textures; landscape
        /// textures need a map and load through LoadLandscapeTextures.
        /// </summary>
        public TextureHandler(String GamePath)
        {
            _GamePath = GamePath;
            _TexFactory = new TVTextureFactory();

            LoadAllTextures();
        }

        public void LoadAllTextures()
        {
            LoadInterfaceTextures(_GamePath);
            LoadSkysphereTextures(_GamePath);
            LoadSceneryTextures(_GamePath);
        }

        /// <summary>
        /// Loads every file below Textures\Interface, subfolders included, into one collection.
        /// Each is named by its path below that folder with '/' separators and without extension,
        /// so "menu\panel.png" becomes "menu/panel", as GIS writes it.
        /// </summary>
        public void LoadInterfaceTextures(string GamePath)
        {
            TextureCollection_Interface tcInterface = new TextureCollection_Interface("Interface");
            string InterfacePath = GamePath + "\\Textures\\Interface";
            string[] files = Directory.GetFiles(InterfacePath, "*", SearchOption.AllDirectories);

            foreach (string fileName in files)
            {
                // Under Mono with MONO_IOMAP the returned paths can mix '\' and '/', so both are
                // turned into '/'. The folder part has the same length either way.
                string TextureName = fileName.Substring(InterfacePath.Length + 1).Replace('\\', '/');
                TextureName = Path.ChangeExtension(TextureName, null);

                tcInterface.lstInterfaceTextures.Add(new TextureBO(TextureName, _TexFactory.LoadTexture(fileName, TextureName)));
            }

            lstTextureCollection_Interface.Add(tcInterface);
        }

        public void LoadSkysphereTextures(string GamePath)
        {
            TextureCollection_Skysphere tcSkysphere = new TextureCollection_Skysphere("Skysphere");
            tcSkysphere.Skysphere = _TexFactory.LoadTexture(GamePath + "\\Textures\\Skysphere\\Skysphere.png", "Skysphere");

            lstTextureCollection_Skysphere.Add(tcSkysphere);
        }

        public void LoadSceneryTextures(string GamePath)
        {
            textureCollection_Scenery.Planet = _TexFactory.LoadTexture(GamePath + "\\Textures\\Scenery\\Planet.png", "Planet");
            textureCollection_Scenery.Moon = _TexFactory.LoadTexture(GamePath + "\\Textures\\Scenery\\Moon.png", "Moon");
        }

        /// <summary>
        /// Loads the map's base, splatting and alpha textures from Textures\Landscape.
        /// </summary>
        public void LoadLandscapeTextures(string GamePath, MapBO Map)
        {
            textureCollection_Landscape.LandscapeTextureBase = _TexFactory.LoadTexture(GamePath + "\\Textures\\Landscape\\" + Map.LandscapeTextureBase, Map.LandscapeTextureBase);
            textureCollection_Landscape.LandscapeTextureSplatt1 = _TexFactory.LoadTexture(GamePath + "\\Textures\\Landscape\\" + Map.LandscapeTextureSplatt1, Map.LandscapeTextureSplatt1);
            textureCollection_Landscape.LandscapeAlphamap1 = _TexFactory.LoadTexture(GamePath + "\\Textures\\Landscape\\" + Map.LandscapeAlphamap1, Map.LandscapeAlphamap1);
            textureCollection_Landscape.LandscapeTextureSplatt2 = _TexFactory.LoadTexture(GamePath + "\\Textures\\Landscape\\" + Map.LandscapeTextureSplatt2, Map.LandscapeTextureSplatt2);
            textureCollection_Landscape.LandscapeAlphamap2 = _TexFactory.LoadTexture(GamePath + "\\Textures\\Landscape\\" + Map.LandscapeAlphamap2, Map.LandscapeAlphamap2);
        }

        public TVTextureFactory TexFactory
        {
            get { return _TexFactory; }
        }
    }
}
