// The console host: builds the scene and plays it from commands typed one a line, printing what the
// game logs, opens, plays and shows. Progress is kept in PlayerPrefs.txt in the working folder.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

const string PrefsFile = "PlayerPrefs.txt";
const string Help = @"Commands:
  frames N              N frames of 1/60 s
  press X Y             a finger goes down on the screen, in pixels (one frame)
  move X Y              the finger moves (one frame)
  release               the finger lifts (one frame)
  click OBJECT METHOD   what a UI button's On Click does
  touch OBJECT OTHER    physics reports that the two touched
  turn OBJECT DEGREES   physics turns OBJECT about z
  break OBJECT          OBJECT's hinge breaks
  spawn PREFAB X Y      a prefab (Coin, Diamond) is cloned into the scene at X Y
  screen W H            the screen's size changes
  reset                 the scene starts again with an object with deleteAll in it
  where OBJECT          its position, rotation and whether it is active
  state                 the saved PlayerPrefs and every label's text";

// This first start keeps the saved progress; only the reset command adds a deleteAll object.
StartScene(withDeleteAll: false);
Console.WriteLine(Help);
string line;
while ((line = Console.ReadLine()) != null)
{
    // Extra spaces are dropped. A blank line leaves no words, so Play returns false and the help
    // is printed.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (!Play(words)) Console.WriteLine(Help);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException || e is System.Collections.Generic.KeyNotFoundException)
    {
        Console.WriteLine("Not understood: " + line);
    }
    Engine.Output.ForEach(Console.WriteLine);
    Engine.Output.Clear();
}
// Commands such as click and touch run no frame, so values they change are written only here.
PlayerPrefs.Save();

bool Play(string[] words)
{
    switch (words.FirstOrDefault())
    {
        case "frames":
            for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame();
            return true;
        case "press":
            // Press, move and release each run one frame because Frame clears down and up at its
            // end, so Update sees the press in exactly one frame.
            Engine.Press(Number(words[1]), Number(words[2]));
            Engine.Frame();
            return true;
        case "move":
            Engine.Move(Number(words[1]), Number(words[2]));
            Engine.Frame();
            return true;
        case "release":
            Engine.Release();
            Engine.Frame();
            return true;
        case "click":
            Find(words[1]).SendMessage(words[2]);
            return true;
        case "touch":
            Engine.Touch(Find(words[1]), Find(words[2]));
            return true;
        case "turn":
            Find(words[1]).transform.Rotate(new Vector3(0, 0, Number(words[2])));
            return true;
        case "break":
            // Destroy only queues the hinge. Frame moves bodies before it removes destroyed parts,
            // so the hinge holds for one more frame and the item falls from the frame after.
            UnityEngine.Object.Destroy(Find(words[1]).GetComponent<HingeJoint2D>());
            return true;
        case "spawn":
            // The clone is named with (Clone) added, such as Coin(Clone), which is the name where
            // and touch take.
            UnityEngine.Object.Instantiate(GameScene.Prefabs[words[1]], new Vector3(Number(words[2]), Number(words[3])), Quaternion.identity);
            return true;
        case "screen":
            Engine.SetScreen(int.Parse(words[1]), int.Parse(words[2]));
            return true;
        case "reset":
            StartScene(withDeleteAll: true);
            return true;
        case "where":
            var found = Find(words[1]);
            var graphic = found.GetComponent<SVGImporter.SVGRenderer>()?.vectorGraphics?.name;
            Console.WriteLine(found.name + " at " + found.transform.position + " rotated " + found.transform.rotation.eulerAngles.z
                + (found.activeSelf ? " active" : " inactive") + (graphic == null ? "" : " showing " + graphic));
            return true;
        case "state":
            foreach (var pref in Engine.SavedPrefs.OrderBy(p => p.Key)) Console.WriteLine(pref.Key + " = " + pref.Value);
            foreach (var label in Engine.Objects.Select(o => o.GetComponent<Text>()).Where(t => t != null))
                Console.WriteLine(label.gameObject.name + ": " + label.text);
            return true;
    }
    return false;
}

// The scene starts on the saved PlayerPrefs; a deleteAll object placed first starts before the rest.
void StartScene(bool withDeleteAll)
{
    Engine.Clear(PrefsFile);
    // Placed before Build, so its behaviour comes first in the scene list and Frame starts it
    // before all the others.
    if (withDeleteAll) new GameObject("Reset").AddComponent<deleteAll>();
    GameScene.Build();
    // Drops what building logged, such as the pages being hidden.
    Engine.Output.Clear();
}

float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

// Also finds inactive objects, unlike GameObject.Find. With several objects of one name the first
// placed wins, and no match throws InvalidOperationException.
GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
