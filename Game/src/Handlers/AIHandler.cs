/*
 * Wraps a TVAI node graph for grid-based pathfinding. PlaceNodes first fills Map.Nodes with the
 * accessible grid cells. CreateGraph then either loads a saved graph from the Maps\AI folder or
 * builds one from those cells, placing nodes at cell centres, and saves it. After that, nodes can
 * be enabled or disabled for one cell or a rectangle of cells, and GetPath asks TVAI for a route
 * and can shorten it with Helper.MinimizePath. unLoad destroys the wrapped TVAI.
 */
using System.IO;
using MTV3D65;
using Game.Handlers;
using Game.BO;
using Game.General;

namespace Game.Handlers
{
    public class AIHandler
    {
        private TVAI       _AI;
        /// <summary>
        /// FindNodePath fills this out value in GetPath, and it is kept across calls.
        /// </summary>
        int iFoundPath;

        public AIHandler()
        {
            _AI = new TVAI();
        }

        public void PlaceNodes(MapBO Map, LandscapeHandler LandscapeHandler)
        {
            //Place nodes
            // x runs over LandscapeWidth and z over LandscapeHeight; nodes are stored in grid cell
            // coordinates, not world units.
            for (int T1 = 0; T1 < Map.LandscapeWidth; T1++)
            {
                // Accessibility is tested at the cell's corner in world units, while the cell
                // index is stored. For example, cell (2, 3) is tested at (2*GridSize, 0,
                // 3*GridSize) and stored as (2, 0, 3).
                for (int T2 = 0; T2 < Map.LandscapeHeight; T2++)
                {
                    if (Helper.CheckIsAccessible(new TV_3DVECTOR(T1 * Common.GridSize(), 0, T2 * Common.GridSize()), LandscapeHandler))
                    {
                        Map.Nodes.Add(new TV_3DVECTOR(T1, 0, T2));
                    }
                }
            }
        }

        public int CreateGraph(MapBO Map, string GamePath)
        {
            _AI.InitNodeSystem();
            _AI.SetNodeSystemParameters(100, 128);

            int iVertexID;
            int iNodeCount;

            //Create nodes
            if (File.Exists(GamePath + @"\Maps\AI\" + Map.AiMap) == true)
            {
                _AI.Load(GamePath + @"\Maps\AI\" + Map.AiMap);
            }
            else
            {
                for (int T1 = 0; T1 <= Map.Nodes.Count - 1; T1++)
                {
                    // Converts a cell index back to world units at the cell centre, so cell x = 2
                    // becomes 2*GridSize + HalfGridSize.
                    iVertexID = _AI.AddNode((Map.Nodes[T1].x * Common.GridSize()) + Common.HalfGridSize(), 0, (Map.Nodes[T1].z * Common.GridSize()) + Common.HalfGridSize());
                    _AI.EnableNode(iVertexID, true);
                    _AI.SetNodeWeight(iVertexID, 1);
                }

                // The graph is built only after every node has been added, and then it is saved,
                // so the next call with the same AiMap takes the load branch.
                _AI.CreateNodeGraph(false);
                _AI.Save(GamePath + @"\Maps\AI\" + Map.AiMap);
            }

            iNodeCount = _AI.GetNodeCount();

            return iNodeCount;
        }

        public bool CheckIsAccessible(TV_3DVECTOR Pos)
        {
            int iVertexID;

            iVertexID = _AI.GetNodeByPosition(Pos, true);

            // Only an ID greater than zero counts as accessible.
            if (iVertexID > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void MakeInaccessible(TV_3DVECTOR Pos)
        {
            int iVertexID;

            // Pos is taken as a cell corner in world units, and adding half a cell reaches the
            // node that CreateGraph placed at that cell's centre.
            iVertexID = _AI.GetNodeByPosition(new TV_3DVECTOR(Pos.x + Common.HalfGridSize(), 0, Pos.z + Common.HalfGridSize()));
            _AI.EnableNode(iVertexID, false);
        }

        public void MakeInaccessible(TV_3DVECTOR Pos, TV_2DVECTOR Size)
        {
            int iVertexID;

            // Size counts cells. With Size (2, 3), six nodes are disabled, at Pos + (i*GridSize +
            // HalfGridSize, j*GridSize + HalfGridSize) for i from 0 to 1 and j from 0 to 2.
            for (int T1 = 0; T1 < Size.x; T1++)
            {
                for (int T2 = 0; T2 < Size.y; T2++)
                {
                    iVertexID = _AI.GetNodeByPosition(new TV_3DVECTOR((Pos.x + (Common.GridSize() * T1)) + Common.HalfGridSize(), 0, (Pos.z + (Common.GridSize() * T2)) + Common.HalfGridSize()));
                    _AI.EnableNode(iVertexID, false);
                }
            }
        }

        public void MakeAccessible(TV_3DVECTOR Pos)
        {
            int iVertexID;

            iVertexID = _AI.GetNodeByPosition(new TV_3DVECTOR(Pos.x + Common.HalfGridSize(), 0, Pos.z + Common.HalfGridSize()));
            _AI.EnableNode(iVertexID, true);
        }

        public void MakeAccessible(TV_3DVECTOR Pos, TV_2DVECTOR Size)
        {
            int iVertexID;

            // Re-enables the same rectangle of cell centres that the rectangular MakeInaccessible
            // disables.
            for (int T1 = 0; T1 < Size.x; T1++)
            {
                for (int T2 = 0; T2 < Size.y; T2++)
                {
                    iVertexID = _AI.GetNodeByPosition(new TV_3DVECTOR((Pos.x + (Common.GridSize() * T1)) + Common.HalfGridSize(), 0, (Pos.z + (Common.GridSize() * T2)) + Common.HalfGridSize()));
                    _AI.EnableNode(iVertexID, true);
                }
            }
        }

        public TVPath GetPath(TV_3DVECTOR vStart, TV_3DVECTOR vEnd, bool MinimizePath)
        {
            TVPath pPath = new TVPath();
            pPath.EnableLooping(false);

            // TVAI produces the returned path, and iFoundPath is updated as a side effect.
            pPath = _AI.FindNodePath(vStart, vEnd, ref iFoundPath);

            if (MinimizePath == true)
            {
                // Minimizing works on the path TVAI returned, after the search.
                pPath = Helper.MinimizePath(pPath);
            }
            return pPath;
        }

        public void unLoad()
        {
           // Destroys the wrapped TVAI, which the other methods and the AI property still refer to
           // afterwards.
           _AI.Destroy();
        }

        /// <summary>
        /// Assigning this replaces the instance that every other method here uses.
        /// </summary>
        public TVAI AI
        {
            get
            {
                return _AI;
            }
            set
            {
                _AI = value;
            }
        }
    }
}
