using MTV3D65;

using Game.General;

namespace Game.Handlers
{
    /// <summary>
    /// Owns the two ground markers: one on the grid cell under the cursor and one at the camera
    /// origin.
    /// </summary>
    public class ObjectHandler
    {
        private TVMesh _CursorMarker;
        private TVMesh _OriginMarker;

        public ObjectHandler()
        {

        }

        /// <summary>
        /// Creates both markers as small boxes that picking ignores.
        /// </summary>
        public void LoadMarkers(TVScene Scene, TVGlobals Globals)
        {
            _CursorMarker = Scene.CreateMeshBuilder("CursorMarker");
            _CursorMarker.CreateBox(8, 8, 8);
            _CursorMarker.SetCollisionEnable(false);

            _OriginMarker = Scene.CreateMeshBuilder("OriginMarker");
            _OriginMarker.CreateBox(8, 8, 8);
            _OriginMarker.SetCollisionEnable(false);
        }

        /// <summary>
        /// Moves the cursor marker to the centre of the grid cell the landscape pick hit, and the
        /// origin marker to the camera origin, both at the landscape's height. The pick is null
        /// until the mouse first moves, and then the cursor marker stays where it is.
        /// </summary>
        public void Update(TVCollisionResult CollResLand, CameraHandler CameraHandler, LandscapeHandler LandscapeHandler)
        {
            if (CollResLand != null && CollResLand.IsCollision())
            {
                TV_3DVECTOR Position = Helper.NormalizePosition(CollResLand.GetCollisionImpact(), false);
                Position.x = Position.x + Common.HalfGridSize();
                Position.z = Position.z + Common.HalfGridSize();

                _CursorMarker.SetPosition(Position.x, LandscapeHandler.Landscape.GetHeight(Position.x, Position.z), Position.z);
            }

            TV_3DVECTOR Origin = CameraHandler.CameraOrigin;
            _OriginMarker.SetPosition(Origin.x, LandscapeHandler.Landscape.GetHeight(Origin.x, Origin.z), Origin.z);
        }

        public void Render()
        {
            _CursorMarker.Render();
            _OriginMarker.Render();
        }
    }
}
