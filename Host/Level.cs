// The "Level" scene, built in code as the scene file and its prefabs would hold it.
using MilkShake;
using MilkShake.Demo;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The layer of solid ground, in the player's groundMask.</summary>
        public const int GroundLayer = 8;

        static void Level()
        {
            var ground = Obj("Ground", null, typeof(BoxCollider));
            ground.layer = GroundLayer;
            ground.transform.position = new Vector3(0, -0.5f, 0);
            ground.transform.localScale = new Vector3(1000, 1, 1000);

            var player = Obj("Player", null, typeof(FirstPersonController), typeof(CharacterController), typeof(CapsuleCollider));
            player.tag = "Player";
            player.transform.position = new Vector3(0, 0.5f, 0);
            var fpc = player.GetComponent<FirstPersonController>();
            fpc.controller = player.GetComponent<CharacterController>();
            fpc.PlayerCollider = player.GetComponent<CapsuleCollider>();
            fpc.groundCheck = Obj("groundCheck", player.transform).transform;
            fpc.groundCheck.localPosition = new Vector3(0, -0.5f, 0);
            fpc.groundMask = new LayerMask { value = 1 << GroundLayer };
            fpc.shakePreset = new ShakePreset { name = "Walking", ShakeType = ShakeType.Sustained, Strength = 0.2f, Roughness = 3f, FadeIn = 0.2f, FadeOut = 0.5f };

            var camera = Obj("Camera", player.transform, typeof(MouseLook), typeof(Shaker));
            camera.tag = "Camera";
            camera.transform.localPosition = new Vector3(0, 0.6f, 0);
            camera.GetComponent<MouseLook>().playerBody = player.transform;

            var health = Obj("PlayerHealthBar", null, typeof(Slider));
            health.tag = "PlayerHealthBar";
            fpc.slider = health.GetComponent<Slider>();

            var ui = Add<UIManager>("UIManager");
            ui.tag = "UIManager";
            ui.slider = Range(Obj("slider", ui.transform, typeof(Slider)), 0, 100).GetComponent<Slider>();
            ui.Panel = Obj("Panel", ui.transform, typeof(Image));
            ui.ElevatorFloor = Obj("ElevatorFloor");
            ui.ElevatorFloor.transform.position = new Vector3(0, 3, 0);
            ui.CrossHair = Obj("CrossHair", ui.transform);
            ui.CrossHair.SetActive(false);

            var powerUps = Add<PowerUpManager>("PowerUpsManager");
            powerUps.gameObject.AddComponent<Canvas>();
            powerUps.tag = "PowerUpsManager";
            powerUps.Panel = Obj("Panel", powerUps.transform, typeof(Image));
            powerUps.SensitivityValue = camera.GetComponent<MouseLook>();
            Fill();
            powerUps.Soundtrack1 = fpc.SoundTrack1;
            powerUps.Soundtrack2 = fpc.SoundTrack2;
            powerUps.Soundtrack3 = fpc.SoundTrack3;
            powerUps.Soundtrack4 = fpc.SoundTrack4;
            foreach (var s in new[] { powerUps.slider, powerUps.slider2, powerUps.slider3 }) Range(s.gameObject, 0, 10);

            Add<MiniMap>("MapCamera");
        }
    }
}
