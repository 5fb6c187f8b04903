/*
 * Loads three scenery meshes (planet, moon and Conestoga) into a TVScene at fixed placements,
 * turns each about its y axis as time passes and draws them. LoadScenery must run before
 * UpdateScenery or RenderScenery, since both use the mesh fields it creates.
 */
using MTV3D65;

namespace Game.Handlers
{
    public class SceneryHandler
    {
        private TVMesh _Planet;         //Scenery mesh
        private TVMesh _Moon;           //Scenery mesh
        private TVMesh _Conestoga;      //Scenery mesh


        public SceneryHandler()
        {

        }


		//******************************************************
		//				Methods
		//******************************************************

        public void LoadScenery(string Path, TVScene Scene, BO.TextureCollection_Scenery tcScenery, BO.MaterialCollection_Scenery mcScenery)
        {
            // Each mesh gets a fixed world position, rotation and scale, a material from the
            // passed collection, managed lighting and collision; the moon and Conestoga reuse
            // PlanetMaterial, and the Conestoga gets no texture set here.
            _Planet = Scene.CreateMeshBuilder();
            _Planet.LoadTVM(Path + "\\Models\\Planet\\Planet.tvm", false);
            _Planet.SetPosition(700, -900, 1200);
            _Planet.SetRotation(-5, -25, 0);
            _Planet.SetScale(0.76f, 0.76f, 0.76f);
            _Planet.SetTexture(tcScenery.Planet);
            _Planet.SetMaterial(mcScenery.PlanetMaterial);
            _Planet.SetLightingMode(CONST_TV_LIGHTINGMODE.TV_LIGHTING_MANAGED);
            _Planet.SetCollisionEnable(true);

            _Moon = Scene.CreateMeshBuilder();
            _Moon.LoadTVM(Path + "\\Models\\Moon\\Moon.tvm", false);
            _Moon.SetPosition(300, 300, 3000);
            _Moon.SetRotation(0, 0, 0);
            _Moon.SetScale(1.2f, 1.2f, 1.2f);
            _Moon.SetTexture(tcScenery.Moon);
            _Moon.SetMaterial(mcScenery.PlanetMaterial);
            _Moon.SetLightingMode(CONST_TV_LIGHTINGMODE.TV_LIGHTING_MANAGED);
            _Moon.SetCollisionEnable(true);

            _Conestoga = Scene.CreateMeshBuilder();
            _Conestoga.LoadTVM(Path + "\\Models\\Conestoga\\Conestoga.tvm", true);
            _Conestoga.SetPosition(-150, -10, 300);
            _Conestoga.SetRotation(0, 180, 0);
            _Conestoga.SetScale(1.1f, 1.2f, 1.1f);
            _Conestoga.SetMaterial(mcScenery.PlanetMaterial);
            _Conestoga.SetLightingMode(CONST_TV_LIGHTINGMODE.TV_LIGHTING_MANAGED);
            _Conestoga.SetCollisionEnable(true);
        }
        
        public void UpdateScenery(TVEngine TV)
        {
            // Each angle advances by a rate times TV.TimeElapsed(), so turning speed follows
            // elapsed time rather than frame count: with an elapsed value of 20 the moon turns by
            // -0.01, the planet by +0.002 and the Conestoga by -0.04, the planet spinning the
            // opposite way.
            _Moon.SetRotation(_Moon.GetRotation().x, _Moon.GetRotation().y - 0.0005f * TV.TimeElapsed(), _Moon.GetRotation().z);
            _Planet.SetRotation(_Planet.GetRotation().x, _Planet.GetRotation().y + 0.0001f * TV.TimeElapsed(), _Planet.GetRotation().z);
            _Conestoga.SetRotation(_Conestoga.GetRotation().x, _Conestoga.GetRotation().y - 0.002f * TV.TimeElapsed(), _Conestoga.GetRotation().z);
        }
        
        public void RenderScenery()
        {
            _Planet.Render();
            _Moon.Render();
            _Conestoga.Render();
        }

    }
}
