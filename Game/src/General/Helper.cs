/*
 * Static utilities used across the game. They map strings and numbers to engine constants, falling
 * back to a default on unknown input, and parse comma-separated vectors and colors. They also
 * convert between world positions and grid cells via Common.GridSize(), reduce a path to its
 * turning nodes, test walkability from landscape heights, and build meshes that share one
 * material, scale, blending and lighting setup. The class keeps no fields, so no call depends on
 * an earlier one.
 */
using System;
using System.Globalization;
using System.IO;

using MTV3D65;

using Game.Handlers;

namespace Game.General
{
    public class Helper
    {
        public Helper()
        {

        }

        /// <summary>
        /// Matching is exact and case-sensitive; any other value, null included, yields
        /// bottom-right without error.
        /// </summary>
        public static CONST_TV_WATERMARKPLACE GetWatermarkPosition(string strWatermarkPosition)
        {
            switch (strWatermarkPosition)
            {
                case "BottomRight":
                    return CONST_TV_WATERMARKPLACE.TV_BOTTOM_RIGHT;
                case "BottomLeft":
                    return CONST_TV_WATERMARKPLACE.TV_BOTTOM_LEFT;
                case "TopRight":
                    return CONST_TV_WATERMARKPLACE.TV_TOP_RIGHT;
                case "TopLeft":
                    return CONST_TV_WATERMARKPLACE.TV_TOP_LEFT;
                default:
                    return CONST_TV_WATERMARKPLACE.TV_BOTTOM_RIGHT;
            }
        }

        /// <summary>
        /// Unknown or null input gives degrees, the same as "Degree".
        /// </summary>
        public static CONST_TV_ANGLE GetAngleSystem(string strAngleSystem)
        {
            switch (strAngleSystem)
            {
                case "Degree":
                    return CONST_TV_ANGLE.TV_ANGLE_DEGREE;
                case "Radian":
                    return CONST_TV_ANGLE.TV_ANGLE_RADIAN;
                default:
                    return CONST_TV_ANGLE.TV_ANGLE_DEGREE;
            }
        }

        /// <summary>
        /// Unknown or null input gives solid, the same as "Solid".
        /// </summary>
        public static CONST_TV_RENDERMODE GetRenderMode(string strRenderMode)
        {
            switch (strRenderMode)
            {
                case "Solid":
                    return CONST_TV_RENDERMODE.TV_SOLID;
                case "Line":
                    return CONST_TV_RENDERMODE.TV_LINE;
                default:
                    return CONST_TV_RENDERMODE.TV_SOLID;
            }
        }

        /// <summary>
        /// 1, negative values and values above 16 have no case and return none, so asking for 1
        /// sample turns antialiasing off.
        /// </summary>
        public static CONST_TV_MULTISAMPLE_TYPE GetAntialiasingConstant(int intAntialiasing)
        {
            switch (intAntialiasing)
            {
                case 0:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_NONE;
                case 2:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_2_SAMPLES;
                case 3:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_3_SAMPLES;
                case 4:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_4_SAMPLES;
                case 5:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_5_SAMPLES;
                case 6:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_6_SAMPLES;
                case 7:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_7_SAMPLES;
                case 8:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_8_SAMPLES;
                case 9:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_9_SAMPLES;
                case 10:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_10_SAMPLES;
                case 11:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_11_SAMPLES;
                case 12:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_12_SAMPLES;
                case 13:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_13_SAMPLES;
                case 14:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_14_SAMPLES;
                case 15:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_15_SAMPLES;
                case 16:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_16_SAMPLES;
                default:
                    return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_NONE;
            }
        }

        /// <summary>
        /// Expects "x,y,z" with the comma as separator, so the components themselves cannot use a
        /// decimal comma in the input; they are parsed like MapHandler's numbers.
        /// </summary>
        public static TV_3DVECTOR Get3DVectorFromString(string input)
        {
            TV_3DVECTOR Vector = new TV_3DVECTOR();
            // Split keeps empty parts, so "1,,3" throws FormatException on the empty middle part.
            // Fewer than three parts throw IndexOutOfRangeException, extra parts are ignored, and
            // float.Parse accepts surrounding spaces.
            string[] values = input.Split(',');
            Vector.x = float.Parse(values[0], CultureInfo.InvariantCulture);
            Vector.y = float.Parse(values[1], CultureInfo.InvariantCulture);
            Vector.z = float.Parse(values[2], CultureInfo.InvariantCulture);

            return Vector;
        }

        /// <summary>
        /// Same format as the 3D version, with two components "x,y".
        /// </summary>
        public static TV_2DVECTOR Get2DVectorFromString(string input)
        {
            TV_2DVECTOR Vector = new TV_2DVECTOR();
            // A third part, as in a 3D string, is ignored.
            string[] values = input.Split(',');
            Vector.x = float.Parse(values[0], CultureInfo.InvariantCulture);
            Vector.y = float.Parse(values[1], CultureInfo.InvariantCulture);

            return Vector;
        }

        public static bool VectorIsCloseToVector3D(TV_3DVECTOR vec1, TV_3DVECTOR vec2, int iOffDistance)
        {
            // This is an inclusive box test on each axis, not a true distance. With offset 5,
            // (105,0,0) counts as close to (100,0,0) but (106,0,0) does not, and (105,5,5) also
            // passes.
            if (vec1.x <= vec2.x + iOffDistance && vec1.x >= vec2.x - iOffDistance && vec1.y <= vec2.y + iOffDistance && vec1.y >= vec2.y - iOffDistance && vec1.z <= vec2.z + iOffDistance && vec1.z >= vec2.z - iOffDistance)
            {
                return true;
            }
            return false;
        }

        public static bool IsVectorEmpty(TV_3DVECTOR Vec)
        {
            // The comparison is exact. The zero vector is how IsNodeCorner reports "not a corner".
            if (Vec.x == 0 && Vec.y == 0 && Vec.z == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reduces a grid path to its turning nodes plus the final node. A null path is returned as
        /// is, and the first node is never copied.
        /// </summary>
        public static TVPath MinimizePath(TVPath Path)
        {
            TV_3DVECTOR CornerCheck = new TV_3DVECTOR();

            if (Path == null)
            {
                return Path;
            }

            TVPath _Path = new TVPath();

            // Example with grid size g and nodes A (0,0,0), B (g,0,0), C (2g,0,0), D (2g,0,g).
            // A,B,C share z, so B is dropped; B,C,D turn, so C is kept; i = 2 has no full triple;
            // i = 3 adds D. The result is C, D. A one-node path yields that single node.
            for (int i = 0; i < Path.GetNodeCount(); i++)
            {
                if (i == Path.GetNodeCount() - 1)
                {
                    _Path.AddPathNode(Path.GetNode(i));
                }
                else if (i < Path.GetNodeCount() - 2)
                {
                    CornerCheck = IsNodeCorner(Path.GetNode(i), Path.GetNode(i + 1), Path.GetNode(i + 2));

                    if (IsVectorEmpty(CornerCheck) == false)
                    {
                        _Path.AddPathNode(CornerCheck);
                    }
                }
            }

            return _Path;
        }

        /// <summary>
        /// Returns Middle when the three nodes change direction, otherwise the zero vector. They
        /// count as straight when all share x, all share z, or both steps move exactly one grid
        /// size diagonally in the same direction. The y values are never compared.
        /// </summary>
        public static TV_3DVECTOR IsNodeCorner(TV_3DVECTOR Start, TV_3DVECTOR Middle, TV_3DVECTOR End)
        {
            TV_3DVECTOR EMPTY = new TV_3DVECTOR(0, 0, 0);

            if ((Start.x == Middle.x && Start.x == End.x) || (Start.z == Middle.z && Start.z == End.z))
            {
                return EMPTY;
            }
            else if (Middle.x == Start.x + Common.GridSize() && End.x == Middle.x + Common.GridSize() && Middle.z == Start.z + Common.GridSize() && End.z == Middle.z + Common.GridSize())
            {
                // The four diagonal branches cover each sign of the x and z steps. A longer
                // diagonal step, or a diagonal step followed by a straight one, falls through and
                // counts as a corner.
                return EMPTY;
            }
            else if (Middle.x == Start.x - Common.GridSize() && End.x == Middle.x - Common.GridSize() && Middle.z == Start.z + Common.GridSize() && End.z == Middle.z + Common.GridSize())
            {
                return EMPTY;
            }
            else if (Middle.x == Start.x - Common.GridSize() && End.x == Middle.x - Common.GridSize() && Middle.z == Start.z - Common.GridSize() && End.z == Middle.z - Common.GridSize())
            {
                return EMPTY;
            }
            else if (Middle.x == Start.x + Common.GridSize() && End.x == Middle.x + Common.GridSize() && Middle.z == Start.z - Common.GridSize() && End.z == Middle.z - Common.GridSize())
            {
                return EMPTY;
            }

            // Example: (0,0,0), (g,0,0), (g,0,g) share neither x nor z across all three and are
            // not a diagonal run, so Middle (g,0,0) is returned.
            return Middle;
        }

        /// <summary>
        /// Expects "r,g,b" with the same comma rules as the vector parsers; alpha is always 1.
        /// </summary>
        public static TV_COLOR GetColorFromString(string input)
        {
            // Channels are stored as parsed, with no clamping or scaling, so "255,0,0" gives r =
            // 255.
            TV_COLOR tempReturn = new TV_COLOR();
            string[] values = input.Split(',');
            tempReturn.r = float.Parse(values[0], CultureInfo.InvariantCulture);
            tempReturn.g = float.Parse(values[1], CultureInfo.InvariantCulture);
            tempReturn.b = float.Parse(values[2], CultureInfo.InvariantCulture);
            tempReturn.a = 1f;

            return tempReturn;
        }

        /// <summary>
        /// Samples heights at the four corners of a square one grid size wide, centred on Pos, and
        /// rejects the spot when either diagonal differs by more than 20. When the first diagonal's
        /// two heights are equal, the spot is accepted without sampling the second diagonal.
        /// </summary>
        public static bool CheckIsAccessible(TV_3DVECTOR Pos, LandscapeHandler LandscapeHandler)
        {
            float MaxNotWalkableDiff = 20;
            float CurNotWalkableDiff;

            float Pos1a = LandscapeHandler.Landscape.GetHeight(Pos.x - Common.GridSize() * 0.5f, Pos.z - Common.GridSize() * 0.5f);
            float Pos1b = LandscapeHandler.Landscape.GetHeight(Pos.x + Common.GridSize() * 0.5f, Pos.z + Common.GridSize() * 0.5f);

            if (Pos1a != Pos1b)
            {
                float Pos2a = LandscapeHandler.Landscape.GetHeight(Pos.x + Common.GridSize() * 0.5f, Pos.z - Common.GridSize() * 0.5f);
                float Pos2b = LandscapeHandler.Landscape.GetHeight(Pos.x - Common.GridSize() * 0.5f, Pos.z + Common.GridSize() * 0.5f);

                // Example: heights 40 and 65 differ by 25, which is over 20, so the result is
                // false. Heights 40 and 55 differ by 15, so the second diagonal decides.
                CurNotWalkableDiff = GetDiff(Pos1a, Pos1b);

                if (CurNotWalkableDiff > MaxNotWalkableDiff)
                    return false;

                CurNotWalkableDiff = GetDiff(Pos2a, Pos2b);

                if (CurNotWalkableDiff > MaxNotWalkableDiff)
                    return false;
            }

            return true;
        }

        private static float GetDiff(float Value1, float Value2)
        {
            // Gives the absolute value: 3 and 8 give -5, which is flipped to 5.
            float tmpDiff = Value1 - Value2;

            if (tmpDiff < 0)
            {
                tmpDiff = tmpDiff * -1;
            }

            return tmpDiff;
        }

        /// <summary>
        /// Snaps a world position to a grid line by dividing, truncating toward zero and
        /// multiplying back. With grid size 10, x = 27 becomes 20 and x = -27 becomes -20. The y
        /// value is snapped only when ConvertY is true; otherwise it is kept from Pos.
        /// </summary>
        public static TV_3DVECTOR NormalizePosition(TV_3DVECTOR Pos,bool ConvertY)
        {
            TV_3DVECTOR tmpVec = Helper.ConvertPositionToGridPosition(Pos, ConvertY);

            tmpVec.x = (int)(tmpVec.x * Common.GridSize());

            if (ConvertY == true)
            {
                tmpVec.y = (int)(tmpVec.y * Common.GridSize());
            }
            else
            {
                tmpVec.y = Pos.y;
            }

            tmpVec.z = (int)(tmpVec.z * Common.GridSize());

            return tmpVec;
        }

        public static TV_3DVECTOR ConvertPositionToGridPosition(TV_3DVECTOR pos, bool ConvertY)
        {
            TV_3DVECTOR tmpVec = new TV_3DVECTOR();

            // The int cast truncates toward zero, so with grid size 10, x = 27 gives cell 2 and x
            // = -27 gives cell -2.
            tmpVec.x = (int)(pos.x / Common.GridSize());

            if (ConvertY == true)
            {
                tmpVec.y = (int)(pos.y / Common.GridSize());
            }
            else
            {
                tmpVec.y = pos.y;
            }

            tmpVec.z = (int)(pos.z / Common.GridSize());

            return tmpVec;
        }

        /// <summary>
        /// Multiplies cell indices back by the grid size and truncates to int. Passing a position
        /// through both conversions drops its offset inside the cell, which is what
        /// NormalizePosition relies on.
        /// </summary>
        public static TV_3DVECTOR ConvertGridPositionToPosition(TV_3DVECTOR pos, bool ConvertY)
        {
            TV_3DVECTOR tmpVec = new TV_3DVECTOR();

            tmpVec.x = (int)(pos.x * Common.GridSize());

            if (ConvertY == true)
            {
                tmpVec.y = (int)(pos.y * Common.GridSize());
            }
            else
            {
                tmpVec.y = pos.y;
            }

            tmpVec.z = (int)(pos.z * Common.GridSize());

            return tmpVec;
        }

        /// <summary>
        /// Loads ModelPath\Model, then applies the landscape material, a uniform scale of 5, alpha
        /// blending and managed lighting. The mesh is left at the origin with collision and shadow
        /// casting off.
        /// </summary>
        public static TVMesh CreateNewMesh(string ModelPath, string Model, TVScene Scene, MaterialHandler MaterialHandler)
        {
            TVMesh NewMesh = Scene.CreateMeshBuilder();

            NewMesh.LoadTVM(ModelPath + "\\" + Model, true, false);
            NewMesh.SetMaterial(MaterialHandler.MaterialCollection_Landscape.LandscapeMaterial);
            NewMesh.SetScale(5, 5, 5);
            NewMesh.SetBlendingMode(CONST_TV_BLENDINGMODE.TV_BLEND_ALPHA);
            NewMesh.SetLightingMode(CONST_TV_LIGHTINGMODE.TV_LIGHTING_MANAGED);
            NewMesh.SetCollisionEnable(false);
            NewMesh.SetPosition(0, 0, 0);
            NewMesh.SetRotation(0, 0, 0);
            // Every ".tvm" is removed case-sensitively, so "tree.tvm" names the mesh "tree" while
            // "Tree.TVM" keeps its suffix.
            NewMesh.SetMeshName(Model.Replace(".tvm", ""));
            NewMesh.SetShadowCast(false, false);

            return NewMesh;
        }

        /// <summary>
        /// Applies the same material, scale, blending and lighting as CreateNewMesh to the copy.
        /// Unlike CreateNewMesh, it turns collision on, places the copy at Pos and lets the caller
        /// choose shadow casting.
        /// </summary>
        public static TVMesh DuplicateMesh(TVMesh Original, TV_3DVECTOR Pos, MaterialHandler MaterialHandler, bool ShowShadows)
        {
            TVMesh NewMesh = Original.Duplicate();

            NewMesh.SetMaterial(MaterialHandler.MaterialCollection_Landscape.LandscapeMaterial);
            NewMesh.SetScale(5, 5, 5);
            NewMesh.SetBlendingMode(CONST_TV_BLENDINGMODE.TV_BLEND_ALPHA);
            NewMesh.SetLightingMode(CONST_TV_LIGHTINGMODE.TV_LIGHTING_MANAGED);
            NewMesh.SetCollisionEnable(true);
            NewMesh.SetPosition(Pos.x, Pos.y, Pos.z);
            NewMesh.SetRotation(0, 0, 0);
            NewMesh.SetShadowCast(ShowShadows, true);

            return NewMesh;
        }


    }
}
