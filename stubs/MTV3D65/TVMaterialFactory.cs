/*
 * Plain stand-in for the TrueVision3D 6.5 engine: materials. It hands out material ids and keeps
 * the colours and power they are given; nothing is lit or drawn with them.
 */
using System.Collections.Generic;

namespace MTV3D65
{
    public class TVMaterialFactory
    {
        private class Material
        {
            public string Name;
            public TV_COLOR Ambient;
            public TV_COLOR Diffuse;
            public TV_COLOR Specular;
            public TV_COLOR Emissive;
            public float Power;
        }

        /// <summary>
        /// Engine-wide materials; material id n is entry n - 1.
        /// </summary>
        private static List<Material> _Materials = new List<Material>();

        /// <summary>
        /// Returns the new material's id, counting from 1.
        /// </summary>
        public int CreateMaterial(string name)
        {
            Material material = new Material();
            material.Name = name;
            _Materials.Add(material);
            return _Materials.Count;
        }

        public void SetAmbient(int material, float r, float g, float b, float a)
        {
            Material found = Find(material);
            if (found != null)
            {
                found.Ambient = new TV_COLOR(r, g, b, a);
            }
        }

        public void SetDiffuse(int material, float r, float g, float b, float a)
        {
            Material found = Find(material);
            if (found != null)
            {
                found.Diffuse = new TV_COLOR(r, g, b, a);
            }
        }

        public void SetSpecular(int material, float r, float g, float b, float a)
        {
            Material found = Find(material);
            if (found != null)
            {
                found.Specular = new TV_COLOR(r, g, b, a);
            }
        }

        public void SetEmissive(int material, float r, float g, float b, float a)
        {
            Material found = Find(material);
            if (found != null)
            {
                found.Emissive = new TV_COLOR(r, g, b, a);
            }
        }

        public void SetPower(int material, float power)
        {
            Material found = Find(material);
            if (found != null)
            {
                found.Power = power;
            }
        }

        private static Material Find(int material)
        {
            if (material < 1 || material > _Materials.Count)
            {
                return null;
            }
            return _Materials[material - 1];
        }
    }
}
