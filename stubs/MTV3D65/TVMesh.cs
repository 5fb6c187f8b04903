/*
 * Plain stand-in for the TrueVision3D 6.5 engine: a mesh. It keeps the state it is given (model
 * file, box size, material, texture, scale, position, rotation, name and render settings) and
 * draws nothing. Model files are only checked to exist, not read.
 */
using System.IO;

namespace MTV3D65
{
    public class TVMesh
    {
        private string _Name;
        private string _ModelFile;
        private TV_3DVECTOR _BoxSize;
        private int _Material;
        private int _Texture;
        private TV_3DVECTOR _Scale = new TV_3DVECTOR(1, 1, 1);
        private CONST_TV_BLENDINGMODE _BlendingMode = CONST_TV_BLENDINGMODE.TV_BLEND_NO;
        private CONST_TV_LIGHTINGMODE _LightingMode = CONST_TV_LIGHTINGMODE.TV_LIGHTING_NONE;
        private bool _CollisionEnabled;
        private TV_3DVECTOR _Position;
        private TV_3DVECTOR _Rotation;
        private bool _ShadowCast;
        private bool _ShadowAdditive;

        internal TVMesh(string name)
        {
            _Name = name;
        }

        /// <summary>
        /// True only when the model file exists; the mesh then remembers it.
        /// </summary>
        public bool LoadTVM(string file, bool loadTextures = true, bool loadMaterials = true)
        {
            string localFile = Frame.LocalPath(file);
            if (string.IsNullOrEmpty(localFile) || !File.Exists(localFile))
            {
                return false;
            }
            _ModelFile = localFile;
            return true;
        }

        public void CreateBox(float width, float height, float depth)
        {
            _BoxSize = new TV_3DVECTOR(width, height, depth);
        }

        public void SetMaterial(int material)
        {
            _Material = material;
        }

        public void SetTexture(int texture)
        {
            _Texture = texture;
        }

        public void SetScale(float x, float y, float z)
        {
            _Scale = new TV_3DVECTOR(x, y, z);
        }

        public void SetBlendingMode(CONST_TV_BLENDINGMODE blendingMode)
        {
            _BlendingMode = blendingMode;
        }

        public void SetLightingMode(CONST_TV_LIGHTINGMODE lightingMode)
        {
            _LightingMode = lightingMode;
        }

        public void SetCollisionEnable(bool enable)
        {
            _CollisionEnabled = enable;
        }

        public void SetPosition(float x, float y, float z)
        {
            _Position = new TV_3DVECTOR(x, y, z);
        }

        public TV_3DVECTOR GetPosition()
        {
            return _Position;
        }

        public void SetRotation(float x, float y, float z)
        {
            _Rotation = new TV_3DVECTOR(x, y, z);
        }

        public TV_3DVECTOR GetRotation()
        {
            return _Rotation;
        }

        public void SetMeshName(string name)
        {
            _Name = name;
        }

        public string GetMeshName()
        {
            return _Name;
        }

        public void SetShadowCast(bool enable, bool additive)
        {
            _ShadowCast = enable;
            _ShadowAdditive = additive;
        }

        /// <summary>
        /// A new mesh with all of this mesh's state; it takes the given name unless that is empty.
        /// </summary>
        public TVMesh Duplicate(string name = "")
        {
            TVMesh copy = (TVMesh)MemberwiseClone();
            if (!string.IsNullOrEmpty(name))
            {
                copy._Name = name;
            }
            return copy;
        }

        public void Render()
        {
        }
    }
}
