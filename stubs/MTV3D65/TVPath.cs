/*
 * Plain stand-in for the TrueVision3D 6.5 engine: a path, the list of node positions that
 * TVAI.FindNodePath returns. Looping is only kept.
 */
using System.Collections.Generic;

namespace MTV3D65
{
    public class TVPath
    {
        private List<TV_3DVECTOR> _Nodes = new List<TV_3DVECTOR>();
        private bool _Looping;

        public int GetNodeCount()
        {
            return _Nodes.Count;
        }

        /// <summary>
        /// The position at that index, counting from 0; 0, 0, 0 outside the path.
        /// </summary>
        public TV_3DVECTOR GetNode(int index)
        {
            if (index < 0 || index >= _Nodes.Count)
            {
                return new TV_3DVECTOR();
            }
            return _Nodes[index];
        }

        public void AddPathNode(TV_3DVECTOR node)
        {
            _Nodes.Add(node);
        }

        public void EnableLooping(bool enable)
        {
            _Looping = enable;
        }
    }
}
