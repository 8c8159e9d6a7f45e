// The start: builds the sand-table scene in code, runs its frames and plays it from typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

SandTable sandTable = new SandTable();
for(string line; (line = Console.ReadLine()) != null;){
    Console.WriteLine(sandTable.command(line));
}

/// <summary>
/// Builds the whole scene in code, then steps it frame by frame with a simulated mouse, the way a
/// Unity player loop would, and reports its state as one text line per command.
/// </summary>
public class SandTable
{
    /// <summary>
    /// Seconds of game time per simulated frame: frames turns a duration into round(seconds / 0.05)
    /// frames, so 1 second is 20 frames.
    /// </summary>
    public const float step = 0.05f;
    /// <summary>
    /// blankSand and blankPalette are read by the tests to check the colour the sliders mix.
    /// </summary>
    public GameObject table, optionsBoard, blankSand, blankPalette;
    GameManager gameManager;
    makeSand sandMaker;
    OptionsMenu optionsMenu;
    /// <summary>
    /// Objects that have already been sent Start, so each gets it once, on the first frame it is
    /// active.
    /// </summary>
    HashSet<GameObject> started = new HashSet<GameObject>();

    // The scene as the Unity scene holds it; layer 8 is pourable, 9 is sand.
    public SandTable()
    {
        // The scene list is static, so clearing it first lets each new SandTable start from an
        // empty scene.
        GameObject.scene.Clear();
        // With the camera at height 10 looking down, screen point (450, 350) falls on world x 1, z
        // 1.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 10, 0);
        List<Material> patterns = new[] { "Lotus", "Wheel", "Star" }.Select(name => new Material { name = name, mainTexture = new Texture() }).ToList();
        // The table is 8 by 8 around the origin on layer 8, the layer whose bit
        // pourableSurfaceLayerMask sets below.
        table = solid("Table", 0, 0, new Vector3(8, 1, 8), 8);
        table.GetComponent<Collider>().sharedMaterial = new PhysicMaterial { name = "Default" };
        table.AddComponent<MeshRenderer>().material = patterns[1];
        table.AddComponent<Tiltable>();
        table.AddComponent<PhysShifter>().slipperyMaterial = new PhysicMaterial { name = "Slippery" };

        GameObject manager = new GameObject("GameManager");
        gameManager = manager.AddComponent<GameManager>();
        gameManager.table = table;
        gameManager.blankSandColorSlider = new GameObject("ColorPanel").AddComponent<CanvasGroup>();
        sandMaker = manager.AddComponent<makeSand>();
        sandMaker.fallDistance = 2;
        sandMaker.sandSound = manager.AddComponent<AudioSource>();
        sandMaker.pourableSurfaceLayerMask = 1 << 8;
        manager.AddComponent<SandRep>();
        manager.AddComponent<Image>();

        Color[] colors = { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 1) };
        string[] names = { "RedSand", "GreenSand", "BlueSand", "BlankSand" };
        // Index 3 is the blank sand: the first three get a pickSand palette, the last the
        // changeColor palette that the slider commands message.
        for(int i = 0; i < 4; i++){
            // Sand prefabs sit on layer 9 but are made inactive, so grains() and the frame loop
            // skip them.
            GameObject sand = solid(names[i], 0, 0, new Vector3(0.1f, 0.1f, 0.1f), 9);
            sand.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = names[i], color = colors[i] };
            sand.SetActive(false);
            // Palettes stand in a column at x -6, z 3, 1, -1, -3, which on screen is x 100, y 450,
            // 350, 250, 150; the blank one, for example, is hit by click 100 150.
            GameObject palette = solid(names[i] + "Palette", -6, 3 - 2 * i, Vector3.one, 0);
            if(i < 3){
                // ??= keeps only the first assignment, so red sand is the starting sand.
                gameManager.currentSandPrefab ??= sand;
                palette.AddComponent<pickSand>().sandPrefab = sand;
            }else{
                gameManager.blankSandPrefab = blankSand = sand;
                blankPalette = palette;
                palette.AddComponent<MeshRenderer>().material = new Material { name = "Preview" };
                changeColor changer = palette.AddComponent<changeColor>();
                changer.newSand = sand;
                changer.newColor = colors[i];
                palette.AddComponent<changePickSand>();
            }
        }
        foreach(string channel in new[] { "red", "green", "blue" }){
            // Each slider is found later by its tag, which equals the command word, and starts at
            // 1.
            new GameObject(channel) { tag = channel }.AddComponent<Slider>().value = 1;
        }

        optionsBoard = new GameObject("OptionsBoard");
        optionsBoard.AddComponent<MeshRenderer>();
        optionsMenu = new GameObject("OptionsMenu").AddComponent<OptionsMenu>();
        optionsMenu.MandalaPatterns = patterns;
        optionsMenu.actualBoard = table;
        optionsMenu.optionsBoard = optionsBoard;

        // The eraser sits at x 6, past the table's edge at x 4, and its filter bit selects layer
        // 9, the grain layer.
        EraserZone eraser = new GameObject("EraserZone").AddComponent<EraserZone>();
        eraser.transform.position = new Vector3(6, 0, 0);
        eraser.bounds = new Bounds(Vector3.zero, new Vector3(2, 20, 2));
        eraser.filter = 1 << 9;
        // One frame with the button up sends Start to everything built above, before any command
        // runs.
        frame(false);
    }

    GameObject solid(string name, float x, float z, Vector3 size, int layer)
    {
        GameObject o = new GameObject(name) { layer = layer };
        o.transform.position = new Vector3(x, 0, z);
        o.AddComponent<Collider>().size = size;
        return o;
    }

    // Start once before an object's first Update, OnMouseDown to what is under a new press, then Update.
    void frame(bool held)
    {
        Time.deltaTime = step;
        // pressed is true only on the frame the button goes down, buttonReleased only on the frame
        // it comes up; both compare with the previous frame's buttonHeld, so that field must be
        // written last.
        bool pressed = held && !Input.buttonHeld;
        Input.buttonReleased = Input.buttonHeld && !held;
        Input.buttonHeld = held;
        // A snapshot: objects made or activated during this frame get Start and Update only from
        // the next frame on.
        GameObject[] active = GameObject.scene.Where(o => o.activeSelf).ToArray();
        // started.Add is false for an object seen before, so only newcomers receive Start.
        foreach(GameObject o in active.Where(started.Add)){
            o.SendMessage("Start");
        }
        RaycastHit hit;
        // Mask ~0 lets the ray meet any layer, palettes on layer 0 included; only the highest box
        // under the point gets OnMouseDown.
        if(pressed && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000, ~0)){
            hit.collider.gameObject.SendMessage("OnMouseDown");
        }
        foreach(GameObject o in active){
            o.SendMessage("Update");
        }
    }

    void frames(float seconds, bool held)
    {
        // Rounding, not truncation, because seconds / step is inexact: 0.45 s gives 9 frames, 0
        // gives none.
        for(int i = (int)Math.Round(seconds / step); i > 0; i--){
            frame(held);
        }
    }

    public string command(string line)
    {
        // Repeated spaces give no empty words; an empty line leaves words empty, so words[0]
        // throws IndexOutOfRangeException and the usage text is returned.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        // Any word but on or off throws FormatException, which also ends in the usage text.
        bool on(string word) => word == "on" || (word == "off" ? false : throw new FormatException());
        try{
            switch(words[0]){
            case "click":
            case "hold":
                Input.mousePosition = new Vector3(number(1), number(2), 0);
                // A click is one held frame and hold X Y S is round(S / 0.05) held frames; both
                // end with a release frame so GetMouseButtonUp fires.
                frames(words[0] == "hold" ? number(3) : step, true);
                frame(false);
                break;
            case "wait":
                frames(number(1), false);
                break;
            case "auto":
                sandMaker.setAuto(on(words[1]));
                break;
            case "pour":
                sandMaker.setCanPour(on(words[1]));
                break;
            case "tilt":
                gameManager.toggleTableTilt();
                break;
            case "next":
                optionsMenu.useNextMandala();
                break;
            case "prev":
                optionsMenu.usePreviousMandala();
                break;
            case "red":
            case "green":
            case "blue":
                // As the slider's event does.
                GameObject.FindGameObjectWithTag(words[0]).GetComponent<Slider>().value = number(1);
                // The word is capitalised into a message name, so red sends changeRed to the blank
                // palette's components.
                blankPalette.SendMessage("change" + char.ToUpper(words[0][0]) + words[0].Substring(1));
                break;
            default:
                throw new FormatException();
            }
        }catch(Exception e) when(e is FormatException || e is IndexOutOfRangeException){
            return "commands: click X Y, hold X Y SECONDS, wait SECONDS, auto on|off, pour on|off, tilt, next, prev, red|green|blue VALUE";
        }
        // After a command the reply reports grain count, current sand and its indicator colour,
        // the colour panel, the table's x tilt and collider material, sound state and volume, and
        // both boards' patterns.
        AudioSource sound = sandMaker.sandSound;
        return string.Format(CultureInfo.InvariantCulture, "grains {0} | sand {1} {2} | panel {3} | tilt {4:F1} {5} | sound {6} {7:F3} | patterns {8} {9}",
            grains().Count, sandMaker.sand.name, gameManager.sandIndicator.indicator.color, gameManager.blankSandColorSlider.gameObject.activeSelf ? "shown" : "hidden",
            table.transform.rotation.eulerAngles.x, table.GetComponent<Collider>().material.name, sound.isPlaying ? "playing" : "stopped", sound.volume,
            table.GetComponent<MeshRenderer>().material.name, optionsBoard.GetComponent<MeshRenderer>().material.name);
    }

    /// <summary>
    /// Active objects on layer 9, which excludes the four inactive sand prefabs.
    /// </summary>
    public List<GameObject> grains() => GameObject.scene.Where(o => o.activeSelf && o.layer == 9).ToList();
}
