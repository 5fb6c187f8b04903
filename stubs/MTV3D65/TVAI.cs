/*
 * Plain stand-in for the TrueVision3D 6.5 engine: the path-finding node graph. Nodes are linked
 * when they lie within the largest link distance of each other; paths are the shortest chains of
 * enabled, linked nodes (Dijkstra on straight-line edge lengths; weights are kept, not used). The
 * graph is saved and loaded as plain text with invariant-culture numbers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace MTV3D65
{
    public class TVAI
    {
        private class Node
        {
            public TV_3DVECTOR Position;
            public bool Enabled = true;
            public float Weight = 1;
            public List<int> Links = new List<int>();
        }

        private const string FileHeader = "TVAI node graph 1";

        // Node id n is entry n - 1.
        private List<Node> _Nodes = new List<Node>();
        private float _FirstParameter;
        private float _MaxLinkDistance;

        /// <summary>
        /// Starts an empty graph; the parameters stay.
        /// </summary>
        public void InitNodeSystem()
        {
            _Nodes.Clear();
        }

        /// <summary>
        /// The first value is only kept. The second is the largest distance at which
        /// CreateNodeGraph links two nodes and GetNodeByPosition finds one.
        /// </summary>
        public void SetNodeSystemParameters(float first, float maxLinkDistance)
        {
            _FirstParameter = first;
            _MaxLinkDistance = maxLinkDistance;
        }

        /// <summary>
        /// Adds an enabled node of weight 1 and returns its id, counting from 1.
        /// </summary>
        public int AddNode(float x, float y, float z)
        {
            Node node = new Node();
            node.Position = new TV_3DVECTOR(x, y, z);
            _Nodes.Add(node);
            return _Nodes.Count;
        }

        public void EnableNode(int node, bool enable)
        {
            Node found = Find(node);
            if (found != null)
            {
                found.Enabled = enable;
            }
        }

        public void SetNodeWeight(int node, float weight)
        {
            Node found = Find(node);
            if (found != null)
            {
                found.Weight = weight;
            }
        }

        /// <summary>
        /// Links every pair of nodes no further apart than the largest link distance, replacing
        /// any links made before.
        /// </summary>
        public void CreateNodeGraph(bool b)
        {
            foreach (Node node in _Nodes)
            {
                node.Links.Clear();
            }
            for (int i = 0; i < _Nodes.Count; i++)
            {
                for (int j = i + 1; j < _Nodes.Count; j++)
                {
                    if (Distance(_Nodes[i].Position, _Nodes[j].Position) <= _MaxLinkDistance)
                    {
                        _Nodes[i].Links.Add(j + 1);
                        _Nodes[j].Links.Add(i + 1);
                    }
                }
            }
        }

        public int GetNodeCount()
        {
            return _Nodes.Count;
        }

        /// <summary>
        /// The id of the node nearest the position, no further than the largest link distance and,
        /// when asked, enabled; 0 when there is none.
        /// </summary>
        public int GetNodeByPosition(TV_3DVECTOR pos, bool onlyEnabled = false)
        {
            int nearest = Nearest(pos, onlyEnabled);
            if (nearest == 0 || Distance(pos, _Nodes[nearest - 1].Position) > _MaxLinkDistance)
            {
                return 0;
            }
            return nearest;
        }

        /// <summary>
        /// The shortest path over enabled, linked nodes from the enabled node nearest start to the
        /// enabled node nearest end, as node positions from start to end. found is 1 with a path,
        /// else 0 and the result is null.
        /// </summary>
        public TVPath FindNodePath(TV_3DVECTOR start, TV_3DVECTOR end, ref int found)
        {
            found = 0;
            int first = Nearest(start, true);
            int last = Nearest(end, true);
            if (first == 0 || last == 0)
            {
                return null;
            }

            // Dijkstra over node ids; index 0 is unused.
            double[] cost = new double[_Nodes.Count + 1];
            int[] previous = new int[_Nodes.Count + 1];
            bool[] done = new bool[_Nodes.Count + 1];
            for (int i = 0; i <= _Nodes.Count; i++)
            {
                cost[i] = double.MaxValue;
            }
            cost[first] = 0;

            while (true)
            {
                int current = 0;
                for (int i = 1; i <= _Nodes.Count; i++)
                {
                    if (!done[i] && cost[i] < double.MaxValue && (current == 0 || cost[i] < cost[current]))
                    {
                        current = i;
                    }
                }
                if (current == 0)
                {
                    return null;
                }
                if (current == last)
                {
                    break;
                }
                done[current] = true;

                Node node = _Nodes[current - 1];
                foreach (int next in node.Links)
                {
                    Node neighbour = _Nodes[next - 1];
                    if (done[next] || !neighbour.Enabled)
                    {
                        continue;
                    }
                    double through = cost[current] + Distance(node.Position, neighbour.Position);
                    if (through < cost[next])
                    {
                        cost[next] = through;
                        previous[next] = current;
                    }
                }
            }

            List<TV_3DVECTOR> positions = new List<TV_3DVECTOR>();
            for (int id = last; id != 0; id = previous[id])
            {
                positions.Add(_Nodes[id - 1].Position);
            }
            positions.Reverse();

            TVPath path = new TVPath();
            foreach (TV_3DVECTOR position in positions)
            {
                path.AddPathNode(position);
            }
            found = 1;
            return path;
        }

        /// <summary>
        /// Writes the parameters, the nodes (position, enabled, weight) and the links to a text
        /// file, making its folder when missing. False when the file cannot be written.
        /// </summary>
        public bool Save(string file)
        {
            try
            {
                string localFile = Frame.LocalPath(file);
                string folder = Path.GetDirectoryName(localFile);
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                using (StreamWriter writer = new StreamWriter(localFile))
                {
                    writer.WriteLine(FileHeader);
                    writer.WriteLine("parameters " + Number(_FirstParameter) + " " + Number(_MaxLinkDistance));
                    writer.WriteLine("nodes " + _Nodes.Count);
                    foreach (Node node in _Nodes)
                    {
                        writer.WriteLine(Number(node.Position.x) + " " + Number(node.Position.y) + " " + Number(node.Position.z) + " " + (node.Enabled ? "1" : "0") + " " + Number(node.Weight));
                    }

                    List<string> links = new List<string>();
                    for (int i = 0; i < _Nodes.Count; i++)
                    {
                        foreach (int other in _Nodes[i].Links)
                        {
                            if (other > i + 1)
                            {
                                links.Add((i + 1) + " " + other);
                            }
                        }
                    }
                    writer.WriteLine("links " + links.Count);
                    foreach (string link in links)
                    {
                        writer.WriteLine(link);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the graph with one written by Save. False, leaving the graph as it was, when
        /// the file cannot be read or is not such a file.
        /// </summary>
        public bool Load(string file)
        {
            try
            {
                string[] lines = File.ReadAllLines(Frame.LocalPath(file));
                int line = 0;
                if (lines[line++].Trim() != FileHeader)
                {
                    return false;
                }

                string[] parameters = Fields(lines[line++], "parameters", 2);
                float first = ParseNumber(parameters[0]);
                float maxLinkDistance = ParseNumber(parameters[1]);

                int nodeCount = int.Parse(Fields(lines[line++], "nodes", 1)[0], CultureInfo.InvariantCulture);
                List<Node> nodes = new List<Node>();
                for (int i = 0; i < nodeCount; i++)
                {
                    string[] values = Fields(lines[line++], null, 5);
                    Node node = new Node();
                    node.Position = new TV_3DVECTOR(ParseNumber(values[0]), ParseNumber(values[1]), ParseNumber(values[2]));
                    node.Enabled = values[3] == "1";
                    node.Weight = ParseNumber(values[4]);
                    nodes.Add(node);
                }

                int linkCount = int.Parse(Fields(lines[line++], "links", 1)[0], CultureInfo.InvariantCulture);
                for (int i = 0; i < linkCount; i++)
                {
                    string[] values = Fields(lines[line++], null, 2);
                    int a = int.Parse(values[0], CultureInfo.InvariantCulture);
                    int b = int.Parse(values[1], CultureInfo.InvariantCulture);
                    if (a < 1 || b < 1 || a > nodes.Count || b > nodes.Count || a == b)
                    {
                        return false;
                    }
                    nodes[a - 1].Links.Add(b);
                    nodes[b - 1].Links.Add(a);
                }

                _FirstParameter = first;
                _MaxLinkDistance = maxLinkDistance;
                _Nodes = nodes;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Removes every node and link.
        /// </summary>
        public void Destroy()
        {
            _Nodes.Clear();
        }

        private Node Find(int node)
        {
            if (node < 1 || node > _Nodes.Count)
            {
                return null;
            }
            return _Nodes[node - 1];
        }

        /// <summary>
        /// The id of the node nearest the position, however far, or 0 when there is none.
        /// </summary>
        private int Nearest(TV_3DVECTOR pos, bool onlyEnabled)
        {
            int nearest = 0;
            double nearestDistance = double.MaxValue;
            for (int i = 0; i < _Nodes.Count; i++)
            {
                if (onlyEnabled && !_Nodes[i].Enabled)
                {
                    continue;
                }
                double distance = Distance(pos, _Nodes[i].Position);
                if (distance < nearestDistance)
                {
                    nearest = i + 1;
                    nearestDistance = distance;
                }
            }
            return nearest;
        }

        private static double Distance(TV_3DVECTOR a, TV_3DVECTOR b)
        {
            double dx = a.x - b.x;
            double dy = a.y - b.y;
            double dz = a.z - b.z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        private static string Number(float value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        private static float ParseNumber(string text)
        {
            return float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The values on a line, after its keyword when one is given; throws when the line does
        /// not have that keyword or that many values.
        /// </summary>
        private static string[] Fields(string line, string keyword, int count)
        {
            List<string> fields = new List<string>(line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
            if (keyword != null)
            {
                if (fields.Count == 0 || fields[0] != keyword)
                {
                    throw new FormatException("Expected " + keyword);
                }
                fields.RemoveAt(0);
            }
            if (fields.Count != count)
            {
                throw new FormatException("Expected " + count + " values");
            }
            return fields.ToArray();
        }
    }
}
