// The "Mid-Level" scene (the hub), built in code as the scene file would hold it.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The hub's UI all hangs under the MidLevelManager object. The closing Fill call runs
        /// after everything is placed.
        /// </summary>
        static void MidLevel()
        {
            var manager = Add<MidLevelManager>("MidLevelManager");
            Transform ui = manager.transform;
            // Both health sliders run from 0 to 6.
            manager.HealthSlider = Range(Obj("HealthSlider", ui, typeof(Slider)), 0, 6);
            manager.HealthSlider2 = Range(Obj("HealthSlider2", ui, typeof(Slider)), 0, 6);
            manager.PurchaseText = Obj("PurchaseText", ui, typeof(Text));
            manager.PurchaseText2 = Obj("PurchaseText2", ui, typeof(Text));
            manager.SlidingDoor1Down = Obj("SlidingDoor1Down", ui).transform;
            manager.SlidingDoor1Up = Obj("SlidingDoor1Up", ui).transform;
            // SlidingDoor1Up sits 5 units above SlidingDoor1Down, which stays at the origin.
            manager.SlidingDoor1Up.position = new Vector3(0, 5, 0);

            // The six shop panels are named after the Upgrades fields. Each gets Damage and
            // FireRate bars of 0 to 3 and a MultiShot bar of 0 to 2.
            var panels = new Upgrades[6];
            string[] names = { "ChainGunPannel", "FlameThrowerPannel", "RocketLauncherPannel", "TeslaGunPannel", "DoubleBarrelPannel", "MiniGunPannel" };
            for (int i = 0; i < 6; i++)
            {
                var shop = panels[i] = Add<Upgrades>(names[i], ui);
                shop.DamageBar = Range(Obj("DamageBar", shop.transform, typeof(Slider)), 0, 3);
                shop.FireRateBar = Range(Obj("FireRateBar", shop.transform, typeof(Slider)), 0, 3);
                shop.MultiShotBar = Range(Obj("MultiShotBar", shop.transform, typeof(Slider)), 0, 2);
            }
            // A second pass is needed because the panels can only be linked once all six exist.
            // Each panel's six fields then point to every panel, itself included.
            foreach (var shop in panels)
                for (int i = 0; i < 6; i++) typeof(Upgrades).GetField(names[i]).SetValue(shop, panels[i].gameObject);
            // The index order follows names: 0 is the chain gun and 5 is the minigun.
            manager.ChainGunManager = panels[0];
            manager.FlameThrowerManager = panels[1];
            manager.RocketLauncherManager = panels[2];
            manager.TeslaGunUpgradeManager = panels[3];
            manager.DoubleBarrelUpgradeManager = panels[4];
            manager.MiniGunUpgradeManager = panels[5];

            var follow = Add<CameraFollow>("Camera");
            follow.TargetLeft = Obj("TargetLeft").transform;
            // The camera targets sit at x = -10, 0 and 10.
            follow.TargetLeft.position = new Vector3(-10, 0, 0);
            follow.TargetMiddle = Obj("TargetMiddle").transform;
            follow.TargetRight = Obj("TargetRight").transform;
            follow.TargetRight.position = new Vector3(10, 0, 0);
            Fill();
        }

        /// <summary>
        /// Only the limits change; value is left alone. The same GameObject is returned so calls
        /// can chain.
        /// </summary>
        static GameObject Range(GameObject slider, float min, float max)
        {
            var s = slider.GetComponent<Slider>();
            s.minValue = min; s.maxValue = max;
            return slider;
        }
    }
}
