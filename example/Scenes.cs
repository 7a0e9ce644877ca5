/*
 * Builds every scene the game can load in code. Register maps each scene name to a method, and
 * Engine.Load clears the old objects and then calls that method. The helpers make named objects at
 * given positions with the components that scripts look up, and each scene method fills the
 * scripts' public fields with those objects. Objects passed through Prefab are taken out of the
 * scene, so scripts find them only as templates to copy.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;

namespace Host
{
    /// <summary>
    /// Builds the game's scenes in code, in place of Unity's scene files (shared/SCENES.md): just the
    /// objects that the scripts read or that a job needs, wired as the scripts expect.
    /// </summary>
    public static class Scenes
    {
        public static void Register()
        {
            Engine.Scenes["menu"] = Menu;
            // All four ride names share the Ride builder, so each one loads the same layout.
            foreach (string ride in new[] { "rollercoaster2", "rollercoaster3", "coaster1", "cpaster2" })
                Engine.Scenes[ride] = Ride;
            Engine.Scenes["ExperimentalMeshBuilder - Copy"] = FlyingBuilder;
            Engine.Scenes["MotionTracking"] = MotionTracking;
            Engine.Scenes["coasterfy3"] = Coasterfy3;
        }

        /// <summary>
        /// The tag is set before the object is shown or hidden. active false makes an object that
        /// starts hidden until a script shows it.
        /// </summary>
        static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
        {
            var go = new GameObject(name) { tag = tag };
            go.transform.parent = parent?.transform;
            go.transform.position = new Vector3(x, y, z);
            go.SetActive(active);
            return go;
        }

        /// <summary>
        /// The collider's box spans size along each axis around the position. The Beast, at (-18,
        /// -8.5, 10) with size 6, covers x from -21 to -15, y from -11.5 to -5.5 and z from 7 to
        /// 13.
        /// </summary>
        static GameObject Solid(string name, float x, float y, float z, float size)
        {
            GameObject go = Make(name, x, y, z);
            go.transform.localScale = new Vector3(size, size, size);
            go.AddComponent<Collider>();
            return go;
        }

        /// <summary>
        /// The object is made and then removed from the scene's list, so frames neither run it nor
        /// find it until a script copies it.
        /// </summary>
        static GameObject Prefab(string name, string tag = "Untagged") => Engine.Prefab(Make(name, tag: tag));

        /// <summary>
        /// Length is in seconds. A playing state stops once its time passes this length.
        /// </summary>
        static AnimationClip Clip(string name, float length) => new AnimationClip { name = name, length = length };

        /// <summary>
        /// Reflection lets a loop fill numbered fields, such as joints1 to joints19 or Position1 to
        /// Position26, by name. The field must be public for GetField to find it.
        /// </summary>
        static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

        // The menu camera stands at (0, 1, -10) looking along z; the rides stand 20 in front of it.
        static void Menu()
        {
            GameObject level = Make("Level");
            // The MainCamera tag is what Camera.main looks for.
            GameObject camera = Make("Main Camera", 0, 1, -10, level, "MainCamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<GyroCameraRig>();
            Make("Camera_left", 0, 1, -10, tag: "vr").AddComponent<Camera>();
            // The Beast fills the bottom-left corner, where the gaze ray goes.
            Solid("The Beast", -18, -8.5f, 10, 6);
            Solid("Coaster", -6, 1, 10, 3);
            Solid("Loopingcoaster", 2, 1, 10, 3);
            Solid("Roller Coaster", 10, 1, 10, 3);
            GameObject pickers = Make("Pickers");
            pickers.AddComponent<BeastPicker>();
            pickers.AddComponent<CoasterPicker>();
            pickers.AddComponent<LoopingCoasterPicker>();
            pickers.AddComponent<RollerCoasterPicker>();
            pickers.AddComponent<rollercoaster1>();
            GameObject instructions = Make("Instructions");
            // The script is handed its own object, the one it hides or shows.
            instructions.AddComponent<instructionsDone>().okgoti = instructions;
            Make("Splash").AddComponent<timero>();
            Trains("Achterbahn", "achterbahn_zug", -20).AddComponent<RideAchterbahn>();
            Trains("Loopingbahn", "loopingbahn_zug", 20).AddComponent<RideLoopingBahn>();
            GameObject wheel = Make("Wheel", 0, 10, 40);
            // A clip set through clip becomes the default one, which Animation starts on its first
            // frame. This wheel therefore turns for 60 s from the start of the scene.
            wheel.AddComponent<Animation>().clip = Clip("turn", 60);
            wheel.AddComponent<AnimationDelay>();
        }

        static GameObject Trains(string name, string train, float x)
        {
            // Each ride stands at (x, 0, 40) and its trains follow 5 apart behind it:
            // achterbahn_zug1 at (-20, 0, 45), achterbahn_zug3 at (-20, 0, 55).
            GameObject ride = Make(name, x, 0, 40);
            for (int i = 1; i <= 3; i++)
            {
                Animation animation = Make(train + i, x, 0, 40 + 5 * i, ride).AddComponent<Animation>();
                // Only AddClip is used and no default clip is set, so nothing plays until a script
                // calls Play on a state name.
                animation.AddClip(Clip("init1", 2), "init1");
                animation.AddClip(Clip("init2", 4), "init2");
                animation.AddClip(Clip("fahren_loop", 6), "fahren_loop");
            }
            return ride;
        }

        // The track runs along z from 0 to 40; the carts wait behind it, the checkpoints stand on it.
        static void Ride()
        {
            // The pieces are Track1 to Track5, at z 0, 10, 20, 30 and 40.
            Track[] track = Enumerable.Range(1, 5).Select(i => Make("Track" + i, 0, 0, 10 * (i - 1)).AddComponent<Track>()).ToArray();
            TrackCart[] carts = Enumerable.Range(1, 3).Select(i =>
            {
                GameObject cart = Solid("Cart" + i, 0, 0, -3 * i, 1);
                // Carts stand at z -3, -6 and -9. Gravity is off, so they move only under the
                // forces the scripts add.
                cart.AddComponent<Rigidbody>().useGravity = false;
                return cart.AddComponent<TrackCart>();
            }).ToArray();
            CartFreezer freezer = Make("Freezer").AddComponent<CartFreezer>();
            // Carts 2 and 3 are held back, and cart 1 sets them free on reaching Track5 at z 40.
            freezer.cartsToFreeze = new[] { carts[1], carts[2] };
            freezer.unlockCar = carts[0];
            freezer.unlockPoint = track[4];
            // The reverser stands 8 past the last track piece. Within 4 of it, cart 1's body is
            // pushed back along -z.
            ReverseForce reverser = Make("Reverser", 0, 0, 48).AddComponent<ReverseForce>();
            reverser.thingToReverse = carts[0].GetComponent<Rigidbody>();
            reverser.triggerDistance = 4;
            reverser.force = new Vector3(0, 0, -30);
            GameObject cart1 = carts[0].gameObject, cart2 = carts[1].gameObject;
            audio laps = cart1.AddComponent<audio>();
            laps.audio1 = cart1.AddComponent<AudioSource>();
            laps.audio2 = cart1.AddComponent<AudioSource>();
            laps.audio3 = cart1.AddComponent<AudioSource>();
            TrackAudioSwitch sounds = cart2.AddComponent<TrackAudioSwitch>();
            sounds.audio1 = cart2.AddComponent<AudioSource>();
            sounds.audio2 = cart2.AddComponent<AudioSource>();
            sounds.audio3 = cart2.AddComponent<AudioSource>();
            // A cart of size 1 overlaps Bottom, which spans z 4 to 6, while the cart's z lies
            // between 3.5 and 6.5; the same holds at Top and Ridestart.
            Solid("Bottom", 0, 0, 5, 2);
            Solid("Top", 0, 0, 20, 2);
            Solid("Ridestart", 0, 0, 35, 2);
            GameObject riderObject = Make("Rider", 0, 1, -3);
            ragdollsw rider = riderObject.AddComponent<ragdollsw>();
            for (int i = 1; i <= 19; i++)
            {
                // The joints stack 0.05 apart above the rider: joints1 at y 1.05, joints19 at y
                // 1.95.
                GameObject joint = Make("joints" + i, 0, 1 + 0.05f * i, -3, riderObject);
                joint.AddComponent<Rigidbody>();
                Set(rider, "joints" + i, joint);
            }
            // Both follow scripts track the first cart, the one that leads the ride.
            Make("Chase", 0, 2, -8).AddComponent<follow>().target = cart1.transform;
            Make("Look", 0, 3, -8).AddComponent<follow1>().target = cart1.transform;
        }

        static void FlyingBuilder()
        {
            CoasterBuilder4 builder = Make("Builder").AddComponent<CoasterBuilder4>();
            builder.tracker = Prefab("Track");
            GameObject cart = Make("Cart", 0, 10, 20);
            Rigidbody body = cart.AddComponent<Rigidbody>();
            body.useGravity = false;
            // A kinematic body is never moved by the physics step, so only scripts move this cart.
            body.isKinematic = true;
            builder.cart = cart;
            builder.gecam = Make("GyroCamera");
            builder.but1 = Make("RideButton");
            // The build button starts hidden, so only the ride button shows at first.
            builder.but2 = Make("BuildButton", active: false);
        }

        static GameObject Cart(string tag, float z)
        {
            GameObject cart = Make("Cart", 0, 0, z);
            SplineController controller = cart.AddComponent<SplineController>();
            // The controller collects the points that carry this tag. Controller and interpolator
            // both start disabled, so the cart stays still until a script enables them.
            controller.splinetag = tag;
            controller.enabled = false;
            cart.AddComponent<SplineInterpolator>().enabled = false;
            return cart;
        }

        static GameObject CameraObject(string name, bool active = true)
        {
            GameObject camera = Make(name, active: active);
            camera.AddComponent<Camera>();
            return camera;
        }

        static void MotionTracking()
        {
            CoasterBuildermapper builder = Make("Builder").AddComponent<CoasterBuildermapper>();
            builder.tracker = Prefab("Track", "Coaster").transform;
            // The point prefab's tag matches the cart's splinetag, so the copies that the builder
            // places are the points the cart rides through.
            builder.splinepoint = Prefab("Point", "splineroot").transform;
            builder.camera = CameraObject("ARCamera");
            builder.cart = Cart("splineroot", 0);
            builder.cart.SetActive(false);
            builder.inputfeild = Make("LayoutText");
            builder.inputfeild.AddComponent<Text>();
            builder.rideswitchbut = Make("RideButton", active: false);
            builder.buildermenu = Make("BuilderMenu");
            builder.vrcammenu = Make("VRMenu", active: false);
            builder.vrcam1 = CameraObject("Camera_left");
            // Only the left camera starts active, and the VR menu and the ride button start
            // hidden.
            builder.vrcam2 = CameraObject("Camera_right", false);
            Make("Hologram").AddComponent<transformfolloqw>().cart = builder.cart;
        }

        // The star spots stand along z, 2 apart, where a track laid along z takes the cart.
        static void Coasterfy3()
        {
            GameObject cart = Cart("rootpoint", -10);
            // The cart gets a sound source and a box of size 1, so it overlaps the star copies,
            // which also have colliders.
            cart.AddComponent<AudioSource>();
            cart.AddComponent<Collider>();
            googlypoints stars = cart.AddComponent<googlypoints>();
            GameObject cartmodel = Make("CartModel");
            cartmodel.AddComponent<AudioSource>();
            stars.Cartmodel = cartmodel;
            stars.texter = Label("StarPoints");
            stars.texter1 = Label("StarTimer");
            stars.texter2 = Label("StarHighscore");
            stars.star1 = Make("StarIcon1");
            stars.star2 = Make("StarIcon2");

            GameObject loaderObject = Make("Loader");
            loaderObject.AddComponent<AudioSource>();
            CoasterBuilderLoad loader = loaderObject.AddComponent<CoasterBuilderLoad>();
            loader.cart = cart;
            loader.cartmodel = cartmodel;
            loader.paused1 = Make("Paused");
            loader.Coasterbuilder1 = Make("BuilderMenu");
            loader.splidervalue = Make("Slider");
            loader.fpview = Make("FirstPerson");
            // The first-person view follows the cart. The cart camera starts hidden.
            loader.fpview.AddComponent<FollowTargetPose>().target = cart.transform;
            loader.cartcam = CameraObject("CartCamera", false);
            GameObject track = Prefab("Track", "Coaster");
            // Each copy of the track gets its own copy of this material, so one copy can be
            // recoloured without touching the others.
            track.AddComponent<Renderer>().material = new Material { name = "TrackPaint" };
            loader.tracker = track.transform;
            // The point prefab is tagged "rootpoint" to match this cart's splinetag.
            loader.splinepoint = Prefab("Point", "rootpoint").transform;
            loader.ground = Prefab("Ground");
            loader.tree = Prefab("Tree");
            loader.tree1 = Prefab("Tree1");
            loader.optioned = Make("Options", active: false);
            loader.sky1 = new Material { name = "Sky1" };
            loader.sky2 = new Material { name = "Sky2" };
            loader.sky3 = new Material { name = "Sky3" };

            starmaker maker = Make("StarMaker").AddComponent<starmaker>();
            maker.star = Prefab("Star", "Star");
            maker.star.AddComponent<Collider>();
            for (int i = 1; i <= 26; i++)
                Set(maker, "Position" + i, Make("Position" + i, 0, 0, 2 * i));
        }

        static GameObject Label(string name)
        {
            GameObject label = Make(name);
            // The Text component is what the star scripts write their counts and times into.
            label.AddComponent<Text>();
            return label;
        }
    }
}
