/*
 * Runs a headless match from the command line. It reads a mode and a length in seconds, then
 * builds the scene with a countdown five seconds shorter than the run. It opens the skin panel,
 * drags it and picks a colour, then presses the chosen mode button. It steps 30 frames per second
 * of scripted mouse input until the time is used up or AppManager.GameState leaves Playing,
 * printing each change it watches for: level-ups, NPC state switches, car jumps, pooled cars
 * stopping and buildings turning see-through, plus periodic summaries. At the end it lists the
 * large foods still standing and prints the result.
 */
using System;
using System.Linq;
using Object = UnityEngine.Object;
using UnityEngine;

/// <summary>Host: builds the scene, presses the mode button, drags the player and runs frames.</summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // With no arguments the mode is "single", and seconds stays 20 unless a second argument
        // parses.
        string mode = args.Length > 0 ? args[0] : "single";
        int seconds = 20;
        // Because && binds tighter than ||, this rejects an unknown mode, or a second argument
        // that is not an integer; arguments past the second are ignored.
        if (mode != "single" && mode != "eatchicken" && mode != "time" || args.Length > 1 && !int.TryParse(args[1], out seconds))
        {
            Console.WriteLine("usage: dotnet run --project example -- single|eatchicken|time [seconds]");
            return 1;
        }
        UnityEngine.Debug.quiet = true;
        // The countdown is five seconds shorter than the run and never below 1: the default 20
        // gives 15, and 3 gives 1, so the loop still has frames left after the countdown reaches
        // zero.
        GameModel model = Scene.Build(Math.Max(1, seconds - 5));
        GameManager gm = GameManager.Instance;
        Console.WriteLine("saved: Flog=" + gm.Flog + " HighestScore=" + gm.HighestScore + " PlayerSaveName=" + gm.PlayerSaveName + " PlayerMaxScore=" + PlayerPrefs.GetFloat("PlayerMaxScore"));
        // One 1/30 s frame is stepped before the view is read and the captured log lines are
        // searched.
        Engine.Frame(1 / 30f);
        GameView view = GameControl.Instance.view;
        // Prints only the captured debug lines that contain "4项".
        Console.WriteLine("TEST: " + string.Join(" ", UnityEngine.Debug.logs.Where(l => l.Contains("4项"))));
        Console.WriteLine("OverlapSphere: " + string.Join(" ", Object.FindObjectOfType<OverlapSphere>().gameObjects.Select(c => c.name)));
        view.startUI.SkinButton.onClick.Invoke();
        Engine.Frame(1 / 30f);
        SkinUI skin = view.startUI.PlyerSkin;
        // A drag from x 600 through 500 to 400, 200 pixels to the left, is fed through begin, drag
        // and end; the skin items are laid out 323 units apart, and ChoosePlayerColor then applies
        // the selection.
        skin.OnBeginDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(600, 500) });
        skin.OnDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(500, 500) });
        skin.OnEndDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(400, 500) });
        skin.ChoosePlayerColor();
        Console.WriteLine("skin: Flog=" + gm.Flog + " colour=" + model.Player.PlayerSkin.material.color);
        (mode == "single" ? view.startUI.SingleButton : mode == "eatchicken" ? view.startUI.EatChickenButton : view.startUI.TimeButton).onClick.Invoke();
        Console.WriteLine("FOV=" + Camera.main.fieldOfView);
        // The NPC list is copied after the mode button is pressed; the change-tracking
        // dictionaries below are keyed on this copy.
        var npcs = model.NPC.ToList();
        // The kill total is summed over the copied NPCs at the moment each death event fires.
        Singleton<EventDispatcher>.Instance.AddEventListener(EventType.NPCDeath, npc => Console.WriteLine("NPC death: " + ((GamePlayerRole)npc).Name + " NPC kills=" + npcs.Sum(n => n.KillNumber)));
        // Each dictionary keeps the last value seen per object; the loop prints when the current
        // value differs and stores the new one.
        var states = npcs.ToDictionary(npc => npc, State);
        var levels = npcs.ToDictionary(npc => npc, npc => npc.CurLevel);
        var active = npcs.ToDictionary(npc => npc, npc => npc.gameObject.activeSelf);
        var cars = Object.FindObjectsOfType<BaseDrivingCar>().ToDictionary(car => car, car => car.transform.position);
        // Each pooled car is reported only once, because HashSet.Add returns false for a car that
        // was already recorded as stopped.
        var stopped = new System.Collections.Generic.HashSet<Car>();
        var seeThrough = Object.FindObjectsOfType<BaseBuilding>().ToDictionary(b => b, b => false);
        // The level-up popup is found by child name so that its state and colour can be printed at
        // each level-up.
        GameObject popup = Object.FindObjectOfType<LevelUp>().transform.Find("ImageLevelUp").gameObject;
        Crown crown = Object.FindObjectOfType<Crown>();
        // Thirty frames of 1/30 s each make one simulated second.
        int frames = seconds * 30;
        for (int f = 1; f <= frames && AppManager.GameState == AppConst.GameState.Playing; f++)
        {
            // In each 90-frame cycle the mouse is held while f%90 runs from 0 to 79, released at
            // 80 and idle from 81 to 89, while its y falls 3 pixels a frame from 640; f=100 gives
            // f%90=10, held, at (360, 610).
            Input.mouseHeld = f % 90 < 80;
            Input.mouseReleased = f % 90 == 80;
            Input.mousePosition = new Vector3(360, 640 - (f % 90) * 3, 0);
            // The level is read before the frame so that a level gained during it is noticed.
            int level = model.Player.CurLevel;
            Engine.Frame(1 / 30f);
            if (model.Player.CurLevel != level) Console.WriteLine("level up: " + model.Player.CurLevel + " scale=" + model.Player.FBX.localScale.x + " speed=" + InputEvent.Instance.PlayerSpeed
                + " popup=" + popup.activeSelf + " " + popup.GetComponent<UnityEngine.UI.Image>().color);
            foreach (GamePlayerRole npc in npcs)
            {
                // The assignment inside the condition stores the new flag only when it changed,
                // and the line prints only when it changed to active.
                if (npc.gameObject.activeSelf != active[npc] && (active[npc] = npc.gameObject.activeSelf)) Console.WriteLine("NPC back: " + npc.Name + " pos=" + npc.transform.position);
                if (npc.CurLevel != levels[npc]) Console.WriteLine("NPC level up: " + npc.Name + " " + (levels[npc] = npc.CurLevel));
                // State switches are traced only for the first four NPCs of the copy.
                if (npcs.IndexOf(npc) < 4 && State(npc) != states[npc]) Console.WriteLine("NPC state: " + npc.Name + " " + states[npc] + " -> " + (states[npc] = State(npc)) + " pos=" + npc.transform.position);
            }
            foreach (BaseDrivingCar car in cars.Keys.ToList())
            {
                Vector3 pos = car.transform.position;
                // A move of more than 5 units in one frame counts as a jump; an x of 9999 or more
                // is reported as recycled, anything else as a respawn.
                if ((pos - cars[car]).magnitude > 5) Console.WriteLine("driving car " + car.name + (pos.x >= 9999 ? " recycled" : " respawned at " + pos));
                cars[car] = pos;
            }
            foreach (Car car in Object.FindObjectsOfType<Car>())
                if (!car.IsMove && stopped.Add(car)) Console.WriteLine("pooled car stopped in the hole at " + car.transform.position);
            // The assignment inside the ternary both stores the new transparency flag and picks
            // the wording.
            foreach (BaseBuilding b in seeThrough.Keys.ToList())
                if (b.IsTranparent != seeThrough[b]) Console.WriteLine("building " + b.name + ((seeThrough[b] = b.IsTranparent) ? " see-through: " : " normal again: ") + b.GetComponent<Renderer>().sharedMaterial.name + " player at " + model.Player.transform.position);
            // Every 150 frames, that is every 5 s, prints the crown's position and up axis, the
            // driving cars, and how many pooled cars are on the road compared with the number idle
            // in the pool.
            if (f % 150 == 0)
                Console.WriteLine("crown: " + crown.transform.position + " up=" + (crown.transform.rotation * Vector3.up)
                    + "\ncars: " + string.Join(" ", cars.Keys.Select(car => car.name + car.transform.position + car.carState)) + " pooled on road=" + Object.FindObjectsOfType<Car>().Length + " in pool=" + ObjectPool.Instance.gameObject_list.Count);
            // Ranking and name texts are printed only in the two multi-hole modes.
            if (f % 150 == 0 && mode != "single")
                Console.WriteLine("ranking: " + view.progressUI.rankingListUI.RankingText.text.Replace("\n", " | ") + "\nnames: " + view.progressUI.aINameUI.NameText.text);
            // Once per simulated second, prints a status line for the player, the HUD texts and
            // the camera's offset from the player.
            if (f % 30 == 0)
                Console.WriteLine("t=" + f / 30 + " state=" + AppManager.GameState + " pos=" + model.Player.transform.position
                    + " level=" + model.Player.CurLevel + " score=" + model.Player.Score + " exp=" + model.Player.Exp
                    + " %=" + view.progressUI.singleScoreUI.Score.text + " " + view.progressUI.liveNPCText.text
                    + " kills=" + model.Player.KillNumber + " countdown=" + view.progressUI.countDown.TimeText.text
                    + " camera offset=" + (Camera.main.transform.position - model.Player.transform.position));
        }
        // After the loop, lists foods whose level is above the player's and that are still active
        // in the hierarchy.
        Console.WriteLine("too big, still standing: " + string.Join(" ", Object.FindObjectsOfType<Phagocytic>().Where(p => p.Level > model.Player.CurLevel && p.gameObject.activeInHierarchy).Select(p => p.name + " level " + p.Level)));
        // If the match ended, prints the end screen's text; otherwise prints the raw score and the
        // displayed score text.
        Console.WriteLine("result: " + (AppManager.GameState == AppConst.GameState.GameOver ? view.gameEndUI.ResultText.text : "score " + model.Player.Score + " " + view.progressUI.singleScoreUI.Score.text));
        return 0;
    }

    /// <summary>The current state of either AI system.</summary>
    static string State(GamePlayerRole npc)
    {
        // NPCs with an AI component report its FSM state, null-safe on fSM; the rest are read from
        // NPCFSM, which Scene adds to every NPC that has no AI. Returns "-" when there is no
        // state, otherwise the state's type name.
        AI ai = npc.GetComponent<AI>();
        object state = ai != null ? ai.fSM?.CurState : npc.GetComponent<NPCFSM>().currentState;
        return state == null ? "-" : state.GetType().Name;
    }
}
