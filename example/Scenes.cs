/*
 * Builds each scene's objects when Host loads it by build index, and wires every script's public
 * fields straight away, because Host sends Start right after building and before any frame. Index
 * 0 is a Menu with a music source, 1 the intro, 2 the game and 3 a camera with RotateAround aimed
 * at a Model object; any other index builds nothing. Game makes the player, camera, HUD, plankton,
 * cage, mine, triggers, landscape and sand in turn. The Make, Trigger and Plankton helpers set
 * each object's name, parent, world position and uniform scale.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes: makes each scene's objects in code and fills the scripts' public fields as the scenes set them.
/// Blank objects stand in for the art; prefabs are kept under an inactive holder so that they neither run nor collide.
/// </summary>
public static class Scenes
{
    public static void Build(int index)
    {
        switch (index)
        {
            case 0:
                Make("Menu").AddComponent<Menu>();
                var music = Make("Music");
                music.AddComponent<NoDestroy>();
                music.AddComponent<AudioSource>().Play();
                break;
            case 1:
                Make("Intro").AddComponent<intro>();
                break;
            case 2:
                Game();
                break;
            case 3:
                var around = Make("Main Camera", new Vector3(0, 2, -10));
                around.AddComponent<Camera>();
                var rotate = around.AddComponent<RotateAround>();
                rotate.target = Make("Model").transform;
                rotate.speed = 30;
                break;
        }
    }

    static void Game()
    {
        // Children stay inactive in the hierarchy, but Instantiate copies keep their own active
        // flag and have no parent, so the copies do run.
        var prefabs = Make("Prefabs");
        prefabs.SetActive(false);

        var player = Make("Player");
        // With gravity off, the player moves only by its own velocity. The Rigidbody also lets its
        // collider register overlaps, because Host ignores pairs where neither side has a
        // Rigidbody.
        player.AddComponent<Rigidbody>().useGravity = false;
        player.AddComponent<Collider>();
        Make("Tetard", player);
        var life = player.AddComponent<Life>();
        var move = player.AddComponent<Move>();
        move.speedRot = 90;
        move.speedForward = 250;
        move.minRot = new Vector3(0, 0, -45);
        move.maxRot = new Vector3(0, 0, 45);
        move.sfxMove = Make("SfxMove").AddComponent<AudioSource>();
        var kill = player.AddComponent<DetectAndKillMine>();
        // The Missile prefab's Rigidbody keeps gravity on, and its copies carry that flag over.
        kill.onde = Make("Missile", prefabs);
        kill.onde.AddComponent<Rigidbody>();
        kill.elevation = 1;

        var camera = Make("Main Camera", new Vector3(5, 0, -10));
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CamFollow>();
        follow.target = player.transform;
        follow.distance = new Vector3(5, 0, 0);

        var hud = Make("HUD");
        life.imgLife = Make("ImgLife", hud).AddComponent<Image>();
        life.imgEvo = Make("ImgEvo", hud).AddComponent<Image>();
        var tutorial = Make("Tuto", hud).AddComponent<tuto>();
        tutorial.panelTuto = Make("PanelTuto", hud);
        tutorial.txtTuto = Make("TxtTuto", tutorial.panelTuto).AddComponent<Text>();
        life.panelGameOver = Make("PanelGameOver", hud);
        life.panelGameOver.AddComponent<GameOver>();
        life.txtExplain = Make("TxtExplain", life.panelGameOver).AddComponent<Text>();

        // This prefab shares the name Cage with the scene cage below; show and GameObject.Find
        // both return the active one.
        life.cage = Make("Cage", prefabs);
        life.poisson = Make("Poisson", prefabs);
        life.hybrid = Make("Poisson_hybride", prefabs);
        Make("Corps", life.hybrid);
        Make("Queue", life.hybrid);
        Make("Parabole", life.hybrid);
        life.sfxExplosion = Make("SfxExplosion").AddComponent<AudioSource>();
        life.sfxGetLife = Make("SfxGetLife").AddComponent<AudioSource>();

        var good = new Material { name = "Good" };
        var bad = new Material { name = "Bad" };
        // Good plankton sit at x = 4, 6, … 18 on y = 0, with bad ones below them at y = -3. Each
        // kind shares one material until a script reads its own copy through
        // MeshRenderer.material.
        for (int i = 0; i < 8; i++)
        {
            Plankton("PlanctonGood" + i, new Vector3(4 + 2 * i, 0, 0), good, new Color(0, 1, 0), new Color(0, 0.4f, 1));
            Plankton("PlanctonBad" + i, new Vector3(4 + 2 * i, -3, 0), bad, new Color(1, 0, 0), new Color(0.5f, 0, 0.5f));
        }

        // A scale of 2 gives the cage's collider a radius of 1.
        var cageObject = Make("Cage", new Vector3(22, 0, 0), 2);
        cageObject.AddComponent<Collider>().isTrigger = true;
        var cage = cageObject.AddComponent<Cage>();
        cage.sfx_explosion = Make("SfxCage").AddComponent<AudioSource>();
        for (int i = 0; i < 4; i++)
        {
            // i % 2 picks x as 21.5 or 22.5, and integer i / 2 minus 0.5 picks y as -0.5 or 0.5,
            // so i = 3 lands at (22.5, 0.5).
            Make("Barreau" + i, cageObject, new Vector3(21.5f + i % 2, i / 2 - 0.5f, 0)).AddComponent<Rigidbody>();
        }
        // The bonus plankton sits at the cage's centre as its child.
        cage.objBonus = Plankton("PlanctonGoodBonus", new Vector3(22, 0, 0), good, new Color(0, 1, 0), new Color(1, 1, 0), cageObject);

        // Without a Rigidbody, the mine's collider only registers overlaps with objects that have
        // one.
        var mine = Make("Mine", new Vector3(30, 4, 0));
        mine.AddComponent<Collider>();
        var mineBehaviour = mine.AddComponent<MineBehaviour>();
        mineBehaviour.elevation = 1;
        mineBehaviour.speed = 1;
        mineBehaviour.delay = 1;
        mineBehaviour.distance = 3;
        mineBehaviour.speedRotate = 90;
        mineBehaviour.audioS = Make("SfxMine").AddComponent<AudioSource>();
        mineBehaviour.audioS.clip = new AudioClip { name = "Sonar" };
        // Ondes copies keep this velocity through the field copy, so they move down 0.02 per frame
        // at a time scale of 1.
        mineBehaviour.ondes = Trigger("Ondes", Vector3.zero, prefabs);
        var wave = mineBehaviour.ondes.AddComponent<Rigidbody>();
        wave.useGravity = false;
        wave.velocity = new Vector3(0, -1, 0);

        // No field holds this trigger; it takes part only through the overlap messages Host sends.
        Trigger("Parabol", new Vector3(50, 0, 0));
        // Fin lies 7 units to the left of the player's start at the origin, and its marker
        // IndicFin starts hidden 2 units above it.
        life.fin = Trigger("Fin", new Vector3(-7, 0, 0));
        life.indicFin = Make("IndicFin", new Vector3(-7, 2, 0));
        life.indicFin.SetActive(false);
        life.blocDebutJeu = new[] { Make("BlocDebutJeu", new Vector3(-4, 0, 0)) };

        var landscape = Make("Landscape").AddComponent<Generate_Landscape>();
        // Rock is the only block prefab.
        landscape.blocs = new[] { Make("Rock", prefabs) };
        landscape.nbOfBloc = 20;
        landscape.negX = -9;
        landscape.posX = 166;
        landscape.negZ = 2;
        landscape.posZ = 6;
        landscape.y = -5;
        landscape.sizeMax = 3;
        landscape.folder = Make("Rocks").transform;

        var sable = Make("Sable", new Vector3(0, -6, 0));
        sable.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = "Sable" };
        sable.AddComponent<ScrollNormalSable>().speed = new Vector2(0.1f, 0);
    }

    static GameObject Make(string name, GameObject parent = null) => Make(name, parent, Vector3.zero);

    static GameObject Make(string name, Vector3 position, float scale = 1) => Make(name, null, position, scale);

    static GameObject Make(string name, GameObject parent, Vector3 position, float scale = 1)
    {
        var o = new GameObject(name);
        // The parent is set before the position, so the position is in world space and the local
        // position under a parent is worked out from it.
        o.transform.parent = parent?.transform;
        o.transform.position = position;
        // Host's collider radius is half the largest axis of this scale.
        o.transform.localScale = new Vector3(scale, scale, scale);
        return o;
    }

    static GameObject Trigger(string name, Vector3 position, GameObject parent = null)
    {
        var o = Make(name, parent, position);
        // isTrigger makes overlaps send OnTriggerEnter rather than OnCollisionEnter.
        o.AddComponent<Collider>().isTrigger = true;
        return o;
    }

    static GameObject Plankton(string name, Vector3 position, Material material, Color colo1, Color colo2, GameObject parent = null)
    {
        var o = Trigger(name, position, parent);
        o.AddComponent<MeshRenderer>().sharedMaterial = material;
        var plancton = o.AddComponent<Plancton>();
        plancton.colo1 = colo1;
        plancton.colo2 = colo2;
        plancton.delai = 1;
        plancton.speedLerpColor = 2;
        return o;
    }
}
