// Plays the engine's part: loads the scene, runs frames with their physics, and passes on the
// input that it reads, one command a line, from standard input.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Both radii are in world units from the centre of the shield or core. burstFrames is counted in
// Step calls, so 30 is half a second at the stub's fixed 1/60 deltaTime.
const float shieldRadius = 1.5f, coreRadius = 0.8f;
const int burstFrames = 30;
// Counts the steps each burst has lived. It is keyed by object, so several bursts age separately.
Dictionary<GameObject, int> ages = new Dictionary<GameObject, int>();

new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
new GameObject("Background").AddComponent<LeaderBoard>();
GameObject scoreObject = new GameObject("Score");
scoreObject.AddComponent<Text>();
scoreObject.AddComponent<Score>();
// The Circle prefab goes at the origin. The first Step runs Start on every object, and it makes
// the splash screen count as finished.
UnityEngine.Object.Instantiate(Resources.Load("Circle"), new Vector2(0f, 0f), Quaternion.identity);
Step();

string line;
while ((line = System.Console.ReadLine()) != null)
{
    // A blank line gives an empty array, so FirstOrDefault returns null and the null case ignores
    // the line.
    string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "tap":
                // Only the first object with that name gets the tap.
                GameObject target = Engine.Objects.FirstOrDefault(g => g.name == words[1]);
                if (target == null)
                {
                    System.Console.WriteLine("no object named " + words[1]);
                    break;
                }
                // The engine sends the tap during the next frame, before its Update.
                target.SendMessage("OnMouseDown");
                Step();
                break;
            case "point":
                // These are screen pixels. On the stub camera, 540 960 is the centre of the screen
                // and maps to world 0 0.
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f);
                break;
            case "hold":
            case "release":
                Input.buttonHeld = words[0] == "hold";
                break;
            case "run":
                // A count of zero or less runs no frame.
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    Step();
                }
                break;
            case "show":
                foreach (GameObject g in Engine.Objects)
                {
                    Text text = g.GetComponent<Text>();
                    Vector3 position = g.transform.position, up = g.transform.up;
                    System.Console.WriteLine($"{g.name} ({g.tag}) at {position.x:0.00} {position.y:0.00}, up {up.x:0.00} {up.y:0.00}"
                        + (text == null ? "" : ": " + text.text));
                }
                break;
            default:
                System.Console.WriteLine("unknown command " + words[0] + "; commands: tap NAME, point X Y, hold, release, run N, show");
                break;
        }
    }
    catch (System.Exception e) when (e is System.FormatException || e is System.IndexOutOfRangeException)
    {
        System.Console.WriteLine("cannot read " + line);
    }
}

// The physics, then a frame. A square touches the shield within its radius on the quarter of the
// circle that its up points to, and the core within its radius; a burst ends with its animation.
void Step()
{
    // The tags are looked up on each step because these objects are destroyed and spawned again
    // between rounds.
    GameObject shield = GameObject.FindWithTag("shield"), core = GameObject.FindWithTag("protect");
    foreach (GameObject square in GameObject.FindGameObjectsWithTag("square"))
    {
        // Because of the else, a square the shield blocks cannot also hit the core in the same
        // step.
        if (shield != null && Blocks(shield, square))
        {
            Collide(square, shield);
        }
        else if (core != null && Distance(core, square) < coreRadius)
        {
            Collide(square, core);
        }
    }
    foreach (GameObject burst in Engine.Objects.Where(g => g.name == "ParticleFab"))
    {
        // A new burst starts from 0. The check uses == so Destroy is sent once, on the 30th step.
        ages[burst] = ages.GetValueOrDefault(burst) + 1;
        if (ages[burst] == burstFrames)
        {
            burst.SendMessage("Destroy");
        }
    }
    Engine.Frame();
}

float Distance(GameObject a, GameObject b)
{
    float dx = b.transform.position.x - a.transform.position.x, dy = b.transform.position.y - a.transform.position.y;
    return System.MathF.Sqrt(dx * dx + dy * dy);
}

bool Blocks(GameObject shield, GameObject square)
{
    float distance = Distance(shield, square);
    Vector3 up = shield.transform.up;
    float along = (square.transform.position.x - shield.transform.position.x) * up.x + (square.transform.position.y - shield.transform.position.y) * up.y;
    // along / distance is the cosine of the angle between up and the square. Requiring at least
    // cos 45°, about 0.707, keeps a 90° arc. With up (0,1), a square at (1,0.5) has distance 1.118
    // and along 0.5, and 0.5 < 0.79, so it is not blocked.
    return distance < shieldRadius && along >= distance * System.MathF.Cos(System.MathF.PI / 4f);
}

void Collide(GameObject a, GameObject b)
{
    // The square gets its message first, then the other object.
    a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
    b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
}
