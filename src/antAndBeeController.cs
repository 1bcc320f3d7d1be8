/*
 * Moves one ant or bee sprite and scores hits on it. Start places the object by phase, motion and
 * name, listens for LeanTween event 1 unless motion is 200, and starts a chain of tweens whose
 * onComplete callbacks start each next leg until a fall to y = -1.2 completes. Hits come from
 * clicks, presses or contact with "Sprite_Trans", which the touch handlers keep under the finger;
 * they change score, chances, gameOver and DestroyCancelAnimCount on Singleton<GV>.Instance. Once
 * that count reaches TotalDestroyCancelAnims, event 1 fires and each listener destroys its object
 * 1.5 s later. A UISpriteAnimation frame rate of zero marks a sprite as already hit.
 */
using UnityEngine;
using System.Collections;


public class antAndBeeController : MonoBehaviour
{
		/// <summary>
		/// Played on each hit whose sprite prefix matches one of the known names. Nothing in this
		/// class assigns it.
		/// </summary>
		public AudioSource killSound;
    
    /// <summary>
    /// The object named "Sprite_Trans", looked up once in Start. OnPress and the drag handlers move
    /// it to the latest touch point, and releasing a press moves it to x = 2000. OnTriggerEnter
    /// treats contact with an object of that name as a hit, so dragging a finger across several
    /// sprites can hit each of them.
    /// </summary>
    private GameObject trans;
    /// <summary>
    /// Pivot created by HMSSpiralMove, MSSpiralMove and MSSpiralCircularMove. Only the pivot is
    /// tweened downward, and the sprite moves by orbiting it with RotateAround. It stays null for
    /// every other motion and for names 4, 5 and 6 in MSSpiralCircularMove, which is why
    /// DestroyingAnts checks it before destroying it.
    /// </summary>
    private GameObject tmpObj;
    
    Vector2 tempVec2;
    /// <summary>
    /// Scratch vector for positions and euler angles. Each use overwrites it first, so no value
    /// carries over from one call to the next.
    /// </summary>
    Vector3 tempVec3;
    /// <summary>
    /// Scratch vector used only for the position of trans.
    /// </summary>
    Vector3 tempVect3;

    /// <summary>
    /// Last position recorded by the orientation callbacks. It starts at Vector3.zero, so the first
    /// callback sees a change unless the sprite sits at the origin. It is updated only on frames
    /// where the sprite has moved.
    /// </summary>
    Vector3 previousPoint;

    /// <summary>
    /// Copy of namePrefix taken at the start of a hit. The final counting step tests this copy, so
    /// renaming ants3_ to ants4_ during the same hit does not change which counting branch runs.
    /// </summary>
    string animName;

    
    // Use this for initialization
    void Start ()
    {
        // LeanTween sizes its listener storage from these two limits when the first listener is
        // added, so they are set before addListener below. Event id 1 must stay below EVENTS_MAX,
        // and at most 40 objects can listen to one event at a time.
        LeanTween.LISTENERS_MAX = 40;
        LeanTween.EVENTS_MAX = 3;

        // Find returns null when no active object has this name, and the touch handlers read trans
        // directly, so "Sprite_Trans" must be active when each sprite starts.
        trans = GameObject.Find ("Sprite_Trans");
        // Cleared on every spawn. While the flag is set, the ants4_ branch of each hit handler
        // does nothing, and neither does the ants3_ branch in phase 1 motion 12.
        Singleton <GV>.Instance.sundiJustPressed = false;
				
				// Placement has to come first. The movement methods compute durations from the
				// placed position, for example timeForDistance(y + 1.2), and MSHalfClockMotion
				// compares the placed x with _x.
				PositioningOnStartup ();
				// Motion 200 sprites get no listener, so event 1 does not remove them; they end
				// through MSBigAntCompletingMotion or DestroyThisObject. For every other motion,
				// DestroyObject receives the LTEvent that dispatchEvent(1) sends.
				if (Singleton <GV>.Instance.motion != 200) {
						LeanTween.addListener (gameObject, 1, DestroyObject);
				}
				// Starts the tween chain. A phase and motion pair that StartMovement does not list
				// starts nothing, and the sprite stays where it was placed until it is hit or
				// event 1 fires.
				StartMovement ();		
    }

		
    /// <summary>
    /// Sets x and y of the start position from phase, motion and the GameObject name, and keeps z.
    /// A name missing from a branch's table keeps its current x and y. A phase and motion pair with
    /// no branch, such as phase 1 motion 2, falls through to the last branch and starts at x = _x,
    /// y = 1.2. Many branches also set the z angle to _rotation with a 0.001 s rotateZ tween, so
    /// the turn is almost immediate rather than animated.
    /// </summary>
    void PositioningOnStartup ()
    {
        tempVec3 = transform.position;

        // Three V formations of seven sprites, with bases at y 1.2, 3.2 and 5.2. Each further pair
        // of names steps 0.1 outward and 0.2 up, so "_6" sits at (0.3, 1.8) and "_13" at (0.3,
        // 3.8). Names "_22" to "_24" sit on the centre line at 1.6, 3.6 and 5.6, and MSVee sends
        // those three along the sine path.
        if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 4) {
            if (name == "_1") {
                tempVec3.x = 0;
                tempVec3.y = 1.2f;
            } else if (name == "_2") {
                tempVec3.x = 0.1f;
                tempVec3.y = 1.4f;
            } else if (name == "_3") {
                tempVec3.x = -0.1f;
                tempVec3.y = 1.4f;
            } else if (name == "_4") {
                tempVec3.x = 0.2f;
                tempVec3.y = 1.6f;
            } else if (name == "_5") {
                tempVec3.x = -0.2f;
                tempVec3.y = 1.6f;
            } else if (name == "_6") {
                tempVec3.x = 0.3f;
                tempVec3.y = 1.8f;
            } else if (name == "_7") {
                tempVec3.x = -0.3f;
                tempVec3.y = 1.8f;
            } else if (name == "_8") {
                tempVec3.x = 0;
                tempVec3.y = 3.2f;
            } else if (name == "_9") {
                tempVec3.x = 0.1f;
                tempVec3.y = 3.4f;
            } else if (name == "_10") {
                tempVec3.x = -0.1f;
                tempVec3.y = 3.4f;
            } else if (name == "_11") {
                tempVec3.x = 0.2f;
                tempVec3.y = 3.6f;
            } else if (name == "_12") {
                tempVec3.x = -0.2f;
                tempVec3.y = 3.6f;
            } else if (name == "_13") {
                tempVec3.x = 0.3f;
                tempVec3.y = 3.8f;
            } else if (name == "_14") {
                tempVec3.x = -0.3f;
                tempVec3.y = 3.8f;
            } else if (name == "_15") {
                tempVec3.x = 0;
                tempVec3.y = 5.2f;
            } else if (name == "_16") {
                tempVec3.x = 0.1f;
                tempVec3.y = 5.4f;
            } else if (name == "_17") {
                tempVec3.x = -0.1f;
                tempVec3.y = 5.4f;
            } else if (name == "_18") {
                tempVec3.x = 0.2f;
                tempVec3.y = 5.6f;
            } else if (name == "_19") {
                tempVec3.x = -0.2f;
                tempVec3.y = 5.6f;
            } else if (name == "_20") {
                tempVec3.x = 0.3f;
                tempVec3.y = 5.8f;
            } else if (name == "_21") {
                tempVec3.x = -0.3f;
                tempVec3.y = 5.8f;
            } else if (name == "_22") {
                tempVec3.x = 0;
                tempVec3.y = 1.6f;
            } else if (name == "_23") {
                tempVec3.x = 0;
                tempVec3.y = 3.6f;
            } else if (name == "_24") {
                tempVec3.x = 0;
                tempVec3.y = 5.6f;
            }
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 5) {
            // Two columns at _x and _x + 0.2, with rows 0.14 apart starting at y 1.2. Odd names
            // take _x and even names take _x + 0.2, so "_7" lands at (_x, 1.62) and "_8" at (_x +
            // 0.2, 1.62). MSHalfClockMotion later tests x against _x to decide which way each
            // column swings first.
            if (name == "_1") {
                tempVec3.y = 1.2f;
                tempVec3.x = Singleton <GV>.Instance._x;
            } else if (name == "_2") {
                tempVec3.y = 1.2f;
                tempVec3.x = Singleton<GV>.Instance._x + 0.2f;
            } else if (name == "_3") {
                tempVec3.y = 1.34f;
                tempVec3.x = Singleton <GV>.Instance._x;
            } else if (name == "_4") {
                tempVec3.y = 1.34f;
                tempVec3.x = Singleton <GV>.Instance._x + 0.2f;
            } else if (name == "_5") {
                tempVec3.y = 1.48f;
                tempVec3.x = Singleton <GV>.Instance._x;
            } else if (name == "_6") {
                tempVec3.y = 1.48f;
                tempVec3.x = Singleton <GV>.Instance._x + 0.2f;
            } else if (name == "_7") {
                tempVec3.y = 1.62f;
                tempVec3.x = Singleton <GV>.Instance._x;
            } else if (name == "_8") {
                tempVec3.y = 1.62f;
                tempVec3.x = Singleton<GV>.Instance._x + 0.2f;
            } else if (name == "_9") {
                tempVec3.y = 1.76f;
                tempVec3.x = Singleton <GV>.Instance._x;
            } else if (name == "_10") {
                tempVec3.y = 1.76f;
                tempVec3.x = Singleton<GV>.Instance._x + 0.2f;
            } else if (name == "_11") {
                tempVec3.y = 1.9f;
                tempVec3.x = Singleton <GV>.Instance._x;
            } else if (name == "_12") {
                tempVec3.y = 1.9f;
                tempVec3.x = Singleton<GV>.Instance._x + 0.2f;
            } else if (name == "_13") {
                tempVec3.y = 2.04f;
                tempVec3.x = Singleton <GV>.Instance._x;
            } else if (name == "_14") {
                tempVec3.y = 2.04f;
                tempVec3.x = Singleton<GV>.Instance._x + 0.2f;
            } else if (name == "_15") {
                tempVec3.y = 2.18f;
                tempVec3.x = Singleton <GV>.Instance._x;
            } else if (name == "_16") {
                tempVec3.y = 2.18f;
                tempVec3.x = Singleton<GV>.Instance._x + 0.2f;
            } else if (name == "_17") {
                tempVec3.y = 2.32f;
                tempVec3.x = Singleton <GV>.Instance._x;
            } else if (name == "_18") {
                tempVec3.y = 2.32f;
                tempVec3.x = Singleton<GV>.Instance._x + 0.2f;
            }
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 6) {
            tempVec3.y = 1.2f;
            
            // Names are parsed as integers. A name that is not a plain number throws a
            // FormatException, which ends Start before StartMovement runs. Even names start at x
            // 0.5 and odd names at -0.5, and FullCrossMotion then sends each one toward the
            // opposite side.
            if (int.Parse(name) % 2 == 0) {
                tempVec3.x = 0.5f;
            } else {
                tempVec3.x = -0.5f;
            }
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 7) {
            // Phase 1 motions 7 to 15 and phase 2 motions 4 and 5 set the shared _rotation this
            // way before placing the sprite.
            LeanTween.rotateZ (gameObject, Singleton <GV>.Instance._rotation, 0.001f);
            // Names 1 to 10 fall straight, in a centre column at x 0 and two side columns at x
            // ±0.26. Name "11" is the one SmallStraightRainMotion sends on a spiral.
            if (name == "1") {
                tempVec3.y = 1.2f;
                tempVec3.x = 0;
            } else if (name == "2") {
                tempVec3.y = 1.5f;
                tempVec3.x = 0;
            } else if (name == "3") {
                tempVec3.y = 1.8f;
                tempVec3.x = 0;
            } else if (name == "4") {
                tempVec3.y = 2.05f;
                tempVec3.x = 0;
            } else if (name == "5") {
                tempVec3.y = 1.4f;
                tempVec3.x = 0.26f;
            } else if (name == "6") {
                tempVec3.y = 1.4f;
                tempVec3.x = -0.26f;
            } else if (name == "7") {
                tempVec3.y = 1.6f;
                tempVec3.x = 0.26f;
            } else if (name == "8") {
                tempVec3.y = 1.6f;
                tempVec3.x = -0.26f;
            } else if (name == "9") {
                tempVec3.y = 1.8f;
                tempVec3.x = 0.26f;
            } else if (name == "10") {
                tempVec3.y = 1.8f;
                tempVec3.x = -0.26f;
            } else if (name == "11") {
                tempVec3.y = 1.9f;
                tempVec3.x = 0.1f;
            }
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 8) {
            LeanTween.rotateZ (gameObject, Singleton <GV>.Instance._rotation, 0.001f);
            if (name == "1") {
                tempVec3.y = 1.2f;
                tempVec3.x = 0;
            } else if (name == "2") {
                tempVec3.y = 1.3f;
                tempVec3.x = 0.3f;
            } else if (name == "3") {
                tempVec3.y = 1.3f;
                tempVec3.x = -0.3f;
            } else if (name == "4") {
                tempVec3.y = 1.4f;
                tempVec3.x = 0;
            } else if (name == "5") {
                tempVec3.y = 1.5f;
                tempVec3.x = -0.3f;
            } else if (name == "6") {
                tempVec3.y = 1.5f;
                tempVec3.x = 0.3f;
            } else if (name == "7") {
                tempVec3.y = 1.7f;
                tempVec3.x = 0.16f;
            } else if (name == "8") {
                tempVec3.y = 1.7f;
                tempVec3.x = -0.16f;
            }
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 9) {
            LeanTween.rotateZ (gameObject, Singleton <GV>.Instance._rotation, 0.001f);
            // Three rings of eight sprites stacked 1.0 apart in y, on alternating sides. Names 1
            // to 8 surround (0.22, 1.6), names 9 to 16 surround (-0.22, 2.6), and names 17 to 24
            // surround (0.22, 3.6). Names 25, 26 and 27 sit at those three centres.
            if (name == "1") {
                tempVec3.y = 1.6f;
                tempVec3.x = 0.5f;
            } else if (name == "2") {
                tempVec3.y = 1.8f;
                tempVec3.x = 0.36f;
            } else if (name == "3") {
                tempVec3.y = 2f;
                tempVec3.x = 0.22f;
            } else if (name == "4") {
                tempVec3.y = 1.85f;
                tempVec3.x = 0.08f;
            } else if (name == "5") {
                tempVec3.y = 1.6f;
                tempVec3.x = -0.06f;
            } else if (name == "6") {
                tempVec3.y = 1.4f;
                tempVec3.x = 0.08f;
            } else if (name == "7") {
                tempVec3.y = 1.2f;
                tempVec3.x = 0.22f;
            } else if (name == "8") {
                tempVec3.y = 1.4f;
                tempVec3.x = 0.36f;
            } else if (name == "9") {
                tempVec3.y = 2.6f;
                tempVec3.x = -0.5f;
            } else if (name == "10") {
                tempVec3.y = 2.8f;
                tempVec3.x = -0.36f;
            } else if (name == "11") {
                tempVec3.y = 3.0f;
                tempVec3.x = -0.22f;
            } else if (name == "12") {
                tempVec3.y = 2.85f;
                tempVec3.x = -0.08f;
            } else if (name == "13") {
                tempVec3.y = 2.6f;
                tempVec3.x = 0.06f;
            } else if (name == "14") {
                tempVec3.y = 2.4f;
                tempVec3.x = -0.08f;
            } else if (name == "15") {
                tempVec3.y = 2.2f;
                tempVec3.x = -0.22f;
            } else if (name == "16") {
                tempVec3.y = 2.4f;
                tempVec3.x = -0.36f;
            } else if (name == "17") {
                tempVec3.y = 3.6f;
                tempVec3.x = 0.5f;
            } else if (name == "18") {
                tempVec3.y = 3.8f;
                tempVec3.x = 0.36f;
            } else if (name == "19") {
                tempVec3.y = 4.0f;
                tempVec3.x = 0.22f;
            } else if (name == "20") {
                tempVec3.y = 3.85f;
                tempVec3.x = 0.08f;
            } else if (name == "21") {
                tempVec3.y = 3.6f;
                tempVec3.x = -0.06f;
            } else if (name == "22") {
                tempVec3.y = 3.4f;
                tempVec3.x = 0.08f;
            } else if (name == "23") {
                tempVec3.y = 3.2f;
                tempVec3.x = 0.22f;
            } else if (name == "24") {
                tempVec3.y = 3.4f;
                tempVec3.x = 0.36f;
            } else if (name == "25") {
                tempVec3.y = 1.6f;
                tempVec3.x = 0.22f;
            } else if (name == "26") {
                tempVec3.y = 2.6f;
                tempVec3.x = -0.22f;
            } else if (name == "27") {
                tempVec3.y = 3.6f;
                tempVec3.x = 0.22f;
            }
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 10) {
            LeanTween.rotateZ (gameObject, Singleton <GV>.Instance._rotation, 0.001f);
            // Four clusters of five sprites. Each cluster has one point each to the left, top,
            // right and bottom of its centre, plus the centre itself, offset by 0.05 in x and 0.1
            // in y. Names 1 to 5 centre on (0.3, 1.3), 6 to 10 on (0.3, 2.3), 11 to 15 on (-0.3,
            // 1.8) and 16 to 20 on (-0.3, 2.8).
            if (name == "1") {
                tempVec3.y = 1.3f;
                tempVec3.x = 0.25f;
            } else if (name == "2") {
                tempVec3.y = 1.4f;
                tempVec3.x = 0.3f;
            } else if (name == "3") {
                tempVec3.y = 1.3f;
                tempVec3.x = 0.35f;
            } else if (name == "4") {
                tempVec3.y = 1.2f;
                tempVec3.x = 0.3f;
            } else if (name == "5") {
                tempVec3.y = 1.3f;
                tempVec3.x = 0.3f;
            } else if (name == "6") {
                tempVec3.y = 2.3f;
                tempVec3.x = 0.25f;
            } else if (name == "7") {
                tempVec3.y = 2.4f;
                tempVec3.x = 0.3f;
            } else if (name == "8") {
                tempVec3.y = 2.3f;
                tempVec3.x = 0.35f;
            } else if (name == "9") {
                tempVec3.y = 2.2f;
                tempVec3.x = 0.3f;
            } else if (name == "10") {
                tempVec3.y = 2.3f;
                tempVec3.x = 0.3f;
            } else if (name == "11") {
                tempVec3.y = 1.8f;
                tempVec3.x = -0.35f;
            } else if (name == "12") {
                tempVec3.y = 1.9f;
                tempVec3.x = -0.3f;
            } else if (name == "13") {
                tempVec3.y = 1.8f;
                tempVec3.x = -0.25f;
            } else if (name == "14") {
                tempVec3.y = 1.7f;
                tempVec3.x = -0.3f;
            } else if (name == "15") {
                tempVec3.y = 1.8f;
                tempVec3.x = -0.3f;
            } else if (name == "16") {
                tempVec3.y = 2.8f;
                tempVec3.x = -0.35f;
            } else if (name == "17") {
                tempVec3.y = 2.9f;
                tempVec3.x = -0.3f;
            } else if (name == "18") {
                tempVec3.y = 2.8f;
                tempVec3.x = -0.25f;
            } else if (name == "19") {
                tempVec3.y = 2.7f;
                tempVec3.x = -0.3f;
            } else if (name == "20") {
                tempVec3.y = 2.8f;
                tempVec3.x = -0.3f;
            }
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 11) {
            LeanTween.rotateZ (gameObject, Singleton <GV>.Instance._rotation, 0.001f);

            // The division is in floating point, so each name sits 0.12 above the one before. "3"
            // gives 1.2 + 1.5 × 0.24 = 1.56, and "4" gives 1.68. Even names take x = _x and odd
            // names _x + 0.2, so consecutive sprites alternate between two columns.
            tempVec3.y = 1.2f + int.Parse(name) / 2f * 0.24f;
            if (int.Parse(name) % 2 == 0) {
                tempVec3.x = Singleton <GV>.Instance._x;
            } else {
                tempVec3.x = Singleton <GV>.Instance._x + 0.2f;
            }
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 12) {
            LeanTween.rotateZ (gameObject, Singleton <GV>.Instance._rotation, 0.001f);
            if (name == "1") {
                tempVec3.y = 1.2f;
                tempVec3.x = 0.3f;
            } else if (name == "2") {
                tempVec3.y = 1.2f;
                tempVec3.x = -0.3f;
            } else if (name == "3") {
                tempVec3.y = 1.5f;
                tempVec3.x = 0f;
            } else if (name == "4") {
                tempVec3.y = 1.8f;
                tempVec3.x = 0.3f;
            } else if (name == "5") {
                tempVec3.y = 1.8f;
                tempVec3.x = -0.3f;
            }
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 13) {
            LeanTween.rotateZ (gameObject, Singleton <GV>.Instance._rotation, 0.001f);
            if (name == "1") {
                tempVec3.y = 1.2f;
                tempVec3.x = 0f;
            } else if (name == "2") {
                tempVec3.y = 1.8f;
                tempVec3.x = 0.3f;
            } else if (name == "3") {
                tempVec3.y = 1.8f;
                tempVec3.x = -0.3f;
            } else if (name == "4") {
                tempVec3.y = 2.1f;
                tempVec3.x = 0.3f;
            } else if (name == "5") {
                tempVec3.y = 2.1f;
                tempVec3.x = -0.3f;
            } else if (name == "6") {
                tempVec3.y = 1.5f;
                tempVec3.x = 0f;
            } else if (name == "7") {
                tempVec3.y = 2.4f;
                tempVec3.x = -0.16f;
            } else if (name == "8") {
                tempVec3.y = 2.4f;
                tempVec3.x = 0.16f;
            }
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 14) {
            LeanTween.rotateZ (gameObject, Singleton <GV>.Instance._rotation, 0.001f);
            // Names 1 to 6 form three pairs at y 1.2, 1.4 and 1.6. Name "7" is placed lower, at
            // 0.9, and is the one MSFullClockStatic sends along the zig-zag path.
            if (name == "1") {
                tempVec3.y = 1.2f;
                tempVec3.x = 0.2f;
            } else if (name == "2") {
                tempVec3.y = 1.2f;
                tempVec3.x = -0.2f;
            } else if (name == "3") {
                tempVec3.y = 1.4f;
                tempVec3.x = 0.4f;
            } else if (name == "4") {
                tempVec3.y = 1.4f;
                tempVec3.x = -0.4f;
            } else if (name == "5") {
                tempVec3.y = 1.6f;
                tempVec3.x = -0.2f;
            } else if (name == "6") {
                tempVec3.y = 1.6f;
                tempVec3.x = 0.2f;
            } else if (name == "7") {
                tempVec3.y = 0.9f;
                tempVec3.x = 0.2f;
            }
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 15) {
            LeanTween.rotateZ (gameObject, Singleton <GV>.Instance._rotation, 0.001f);
            // Names 1 and 2 start at y 1.2, name 3 at 1.6, and names 4 and 5 at 2.0. In the
            // ZicZacQater state MSSpiralMove gives the higher names longer fall times to match.
            if (name == "1") {
                tempVec3.y = 1.2f;
                tempVec3.x = 0.2f;
            } else if (name == "2") {
                tempVec3.y = 1.2f;
                tempVec3.x = -0.4f;
            } else if (name == "3") {
                tempVec3.y = 1.6f;
                tempVec3.x = -0.1f;
            } else if (name == "4") {
                tempVec3.y = 2f;
                tempVec3.x = 0.2f;
            } else if (name == "5") {
                tempVec3.y = 2f;
                tempVec3.x = -0.4f;
            }
        } else if (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 4) {
            LeanTween.rotateZ (gameObject, Singleton <GV>.Instance._rotation, 0.001f);
            // A single V of nine sprites, running from (0, 1.2) out to x ±0.4 at y 2.0, plus "_10"
            // on the centre line at 1.6. MSVee sends "_10" along the sine path.
            if (name == "_1") {
                tempVec3.x = 0;
                tempVec3.y = 1.2f;
            } else if (name == "_2") {
                tempVec3.x = 0.1f;
                tempVec3.y = 1.4f;
            } else if (name == "_3") {
                tempVec3.x = -0.1f;
                tempVec3.y = 1.4f;
            } else if (name == "_4") {
                tempVec3.x = 0.2f;
                tempVec3.y = 1.6f;
            } else if (name == "_5") {
                tempVec3.x = -0.2f;
                tempVec3.y = 1.6f;
            } else if (name == "_6") {
                tempVec3.x = 0.3f;
                tempVec3.y = 1.8f;
            } else if (name == "_7") {
                tempVec3.x = -0.3f;
                tempVec3.y = 1.8f;
            } else if (name == "_8") {
                tempVec3.x = 0.4f;
                tempVec3.y = 2f;
            } else if (name == "_9") {
                tempVec3.x = -0.4f;
                tempVec3.y = 2f;
            } else if (name == "_10") {
                tempVec3.x = 0;
                tempVec3.y = 1.6f;
            }
        } else if (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 1) {
            // Phase 2 motion 1 places every name at (0, 1.2). MSSpiralCircularMove then decides
            // per name whether the sprite orbits a pivot or falls straight.
            tempVec3.x = 0;
            tempVec3.y = 1.2f;
        } else if (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 200) {
            // x is moved 0.14 toward the centre from _Bx, and y is _By. _Bx = -0.5 gives -0.36 and
            // _Bx = 0.5 gives 0.36. _Bx = 0 takes the else branch and gives -0.14.
            if (Singleton <GV>.Instance._Bx < 0) {
                tempVec3.x = Singleton <GV>.Instance._Bx + 0.14f;
            } else {
                tempVec3.x = Singleton <GV>.Instance._Bx - 0.14f;
            }
            tempVec3.y = Singleton <GV>.Instance._By;
        } else if (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 5) {
            LeanTween.rotateZ (gameObject, Singleton <GV>.Instance._rotation, 0.001f);
            // A diamond outline of sixteen names from (0, 1.2) up to (0, 2.8). It widens by 0.11
            // for every 0.2 in y, reaching ±0.44 at y 2.0, and then narrows again. Name "17" sits
            // at its centre, (0, 2.0).
            if (name == "1") {
                tempVec3.y = 1.2f;
                tempVec3.x = 0;
            } else if (name == "2") {
                tempVec3.y = 1.4f;
                tempVec3.x = 0.11f;
            } else if (name == "3") {
                tempVec3.y = 1.4f;
                tempVec3.x = -0.11f;
            } else if (name == "4") {
                tempVec3.y = 1.6f;
                tempVec3.x = 0.22f;
            } else if (name == "5") {
                tempVec3.y = 1.6f;
                tempVec3.x = -0.22f;
            } else if (name == "6") {
                tempVec3.y = 1.8f;
                tempVec3.x = 0.33f;
            } else if (name == "7") {
                tempVec3.y = 1.8f;
                tempVec3.x = -0.33f;
            } else if (name == "8") {
                tempVec3.y = 2f;
                tempVec3.x = 0.44f;
            } else if (name == "9") {
                tempVec3.y = 2f;
                tempVec3.x = -0.44f;
            } else if (name == "10") {
                tempVec3.y = 2.2f;
                tempVec3.x = 0.33f;
            } else if (name == "11") {
                tempVec3.y = 2.2f;
                tempVec3.x = -0.33f;
            } else if (name == "12") {
                tempVec3.y = 2.4f;
                tempVec3.x = 0.22f;
            } else if (name == "13") {
                tempVec3.y = 2.4f;
                tempVec3.x = -0.22f;
            } else if (name == "14") {
                tempVec3.y = 2.6f;
                tempVec3.x = 0.11f;
            } else if (name == "15") {
                tempVec3.y = 2.6f;
                tempVec3.x = -0.11f;
            } else if (name == "16") {
                tempVec3.y = 2.8f;
                tempVec3.x = 0f;
            } else if (name == "17") {
                tempVec3.y = 2.0f;
                tempVec3.x = 0f;
            }
        } else {
            // Phase 1 motions 1 to 3 and phase 2 motions 2 and 3 land here. Their sprites start at
            // y 1.2, which matches the fixed fall distance of 2.4 to -1.2 used by the sine and
            // zig-zag paths.
            tempVec3.x = Singleton <GV>.Instance._x;
            tempVec3.y = 1.2f;
        }
        // Written once at the end, so each branch only edits the copy. z keeps its value from the
        // current position.
        transform.position = tempVec3;

        
    }
		
    /// <summary>
    /// Handles a click on this sprite with the same hit rules as OnPress and OnTriggerEnter. The
    /// guard skips sprites already hit (frame rate 0) and ignores every click while Time.timeScale
    /// is 0. Outside phase 1 motion 12 the first hit zeroes the frame rate, so a later click, press
    /// or trigger on the same sprite does nothing.
    /// </summary>
    void OnClick ()
    {
        if (GetComponent<UISpriteAnimation> ().framesPerSecond != 0 && Time.timeScale != 0) {
            
            // In phase 1 motion 12 the frame rate keeps running, because an ants3_ sprite there
            // takes two hits; its points are added inside the ants3_ and ants4_ branches instead.
            // A negative frame rate passes the guard above but scores nothing here.
            if (Singleton <GV>.Instance.phase != 1 || Singleton <GV>.Instance.motion != 12) {
                if (GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
                    Singleton <GV>.Instance.score++;
                    Singleton <GV>.Instance.updateScore = true;    
                }
                GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
            }
            
            // Most prefixes swap the sprite to the still image with the same name wrapped in
            // underscores and play killSound. In phase 2 motion 200, ants0_ and ants5_ sprites are
            // also destroyed after 3 s by DestroyThisObject, because those sprites have no event 1
            // listener.
            animName = GetComponent<UISpriteAnimation> ().namePrefix;
            if (animName == "ants0_") {
                GetComponent<UISprite> ().spriteName = "_ants0_";
				killSound.Play ();
                if (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 200) {
                    StartCoroutine (DestroyThisObject ());
                }
            } else if (animName == "ants1_") {
                GetComponent<UISprite> ().spriteName = "_ants1_";
				killSound.Play ();
            } else if (animName == "ants2_") {
                GetComponent<UISprite> ().spriteName = "_ants2_";
				killSound.Play ();
            } else if (animName == "ants3_") {
                // Outside phase 1 motion 12, ants3_ is handled like the other prefixes. Inside it,
                // the first hit renames the prefix to ants4_, adds a point, moves the sprite 0.3
                // down and sets sundiJustPressed. The flag stops the next hit from finishing the
                // sprite until OnPress(false) or a new sprite's Start clears it. Example: a sprite
                // at y 1.0 drops to 0.7 and scores 1; a later hit scores 1 more and counts it
                // once.
                if (Singleton <GV>.Instance.phase != 1 || Singleton <GV>.Instance.motion != 12) {
                    GetComponent<UISprite> ().spriteName = "_ants3_";
					killSound.Play ();
                } else if (!Singleton <GV>.Instance.sundiJustPressed) {
                    GetComponent<UISpriteAnimation> ().namePrefix = "ants4_";
					killSound.Play ();
                    if (GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
                        Singleton <GV>.Instance.score++;
                        Singleton <GV>.Instance.updateScore = true;
                    }
                    tempVec3 = transform.position;
                    tempVec3.y = tempVec3.y - 0.3f;
                    transform.position = tempVec3;

                    Singleton <GV>.Instance.sundiJustPressed = true;
                }
            } else if (animName == "ants4_") {
                // Finishing hit for an ants4_ sprite: it stops moving, scores, has its frame rate
                // zeroed and is counted here. In phase 1 motion 12 the counting step below adds
                // nothing. Setting sundiJustPressed again means no further ants4_ hit, and no
                // motion 12 ants3_ hit, is handled on any sprite until the flag is cleared.
                if (!Singleton <GV>.Instance.sundiJustPressed) {
                    GetComponent<UISprite> ().spriteName = "_ants4_";
					killSound.Play ();
                    LeanTween.cancel (gameObject);
                    if (GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
                        Singleton <GV>.Instance.score++;
                        Singleton <GV>.Instance.updateScore = true;
                    }
                    GetComponent<UISpriteAnimation> ().framesPerSecond = 0;

                    Singleton <GV>.Instance.sundiJustPressed = true;

                    // Counts the sprite and fires event 1 once the total is reached. The test is
                    // >= rather than ==, so event 1 still fires if the count has already passed
                    // the total.
                    Singleton <GV>.Instance.DestroyCancelAnimCount++;
                    if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
                        LeanTween.dispatchEvent (1);
                    }
                }
            } else if (animName == "ants5_") {
                GetComponent<UISprite> ().spriteName = "_ants5_";
				killSound.Play ();
                if (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 200) {
                    StartCoroutine (DestroyThisObject ());
                }
            } else if (animName == "ants6_") {
                GetComponent<UISprite> ().spriteName = "_ants6_";
				killSound.Play ();
            } else if (animName == "ants7_") {
                GetComponent<UISprite> ().spriteName = "_ants7_";
				killSound.Play ();
            } else if (animName == "bee_") {
                GetComponent<UISprite> ().spriteName = "_bee_";
				killSound.Play ();
                // Outside motion 12 a bee hit still gets the point added above, and it also sets
                // gameOver. In phase 1, except motion 15, the counting step below skips bees, just
                // as the completion methods there do.
                Singleton <GV>.Instance.gameOver = true;
            }

            // Counting step. Within phase 1 the inner test holds exactly when motion is not 12, so
            // phase 1 hits in any motion other than 12 and 15 stop this object's tweens and count
            // it, unless it is a bee. Stopping the tweens leaves the sprite where it was hit.
            if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion != 15) {
                if (Singleton <GV>.Instance.phase != 1 || Singleton <GV>.Instance.motion != 12) {
                    if (animName != "bee_") {
                        LeanTween.cancel (gameObject);
                        Singleton <GV>.Instance.DestroyCancelAnimCount++;
                        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
                            LeanTween.dispatchEvent (1);
                        }
                    }
                }
            } else {
                // Reached in phase 2 and in phase 1 motion 15, where this test is always true.
                // Every hit here, bees included, stops this object's tweens and is counted.
                if (Singleton <GV>.Instance.phase != 1 || Singleton <GV>.Instance.motion != 12) {
                    LeanTween.cancel (gameObject);
                    Singleton <GV>.Instance.DestroyCancelAnimCount++;
                    if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
                        LeanTween.dispatchEvent (1);
                    }
                }
            }           
        }
    }

    /// <summary>
    /// A press down runs the same hit rules as OnClick, then moves trans to the touch point. trans
    /// moves even when the guard rejects the hit, so it follows every press. A release parks trans
    /// and clears sundiJustPressed, so the next press can finish an ants4_ sprite.
    /// </summary>
    void OnPress(bool isDown)
    {
        if (isDown)
        {
            if (Time.timeScale != 0 && GetComponent<UISpriteAnimation> ().framesPerSecond != 0 && GetComponent<UISpriteAnimation> ().framesPerSecond != 0) 
            {
                // Outside phase 1 motion 12 the press zeroes the frame rate. Any later click or
                // trigger on the same sprite then fails its guard, so the sprite is scored only
                // once.
                if (Singleton <GV>.Instance.phase != 1 || Singleton <GV>.Instance.motion != 12) {
                    if (GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
                        Singleton <GV>.Instance.score++;
                        Singleton <GV>.Instance.updateScore = true;
                    }
                    GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
                }
                
                animName = GetComponent<UISpriteAnimation> ().namePrefix;
                if (animName == "ants0_") {
                    GetComponent<UISprite> ().spriteName = "_ants0_";
					killSound.Play ();
                    if (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 200) {
                        StartCoroutine (DestroyThisObject ());
                    }
                } else if (animName == "ants1_") {
                    GetComponent<UISprite> ().spriteName = "_ants1_";
					killSound.Play ();
                } else if (animName == "ants2_") {
                    GetComponent<UISprite> ().spriteName = "_ants2_";
					killSound.Play ();
                } else if (animName == "ants3_") {
                    if (Singleton <GV>.Instance.phase != 1 || Singleton <GV>.Instance.motion != 12) {
                        GetComponent<UISprite> ().spriteName = "_ants3_";
						killSound.Play ();
                    } else if (!Singleton <GV>.Instance.sundiJustPressed) {
                        GetComponent<UISpriteAnimation> ().namePrefix = "ants4_";
						killSound.Play ();
                        if (GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
                            Singleton <GV>.Instance.score++;
                            Singleton <GV>.Instance.updateScore = true;
                        }
                        tempVec3 = transform.position;
                        tempVec3.y = tempVec3.y - 0.3f;
                        transform.position = tempVec3;
                        
                        Singleton <GV>.Instance.sundiJustPressed = true;
                    }
                } else if (animName == "ants4_") {
                    if (!Singleton <GV>.Instance.sundiJustPressed) {
                        GetComponent<UISprite> ().spriteName = "_ants4_";
						killSound.Play ();
                        LeanTween.cancel (gameObject);
                        if (GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
                            Singleton <GV>.Instance.score++;
                            Singleton <GV>.Instance.updateScore = true;
                        }
                        GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
                        
                        Singleton <GV>.Instance.sundiJustPressed = true;
                        
                        Singleton <GV>.Instance.DestroyCancelAnimCount++;
                        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims)
                        {
                            LeanTween.dispatchEvent(1);
                        }
                    }
                } else if (animName == "ants5_") {
                    GetComponent<UISprite> ().spriteName = "_ants5_";
					killSound.Play ();
                    if (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 200) {
                        StartCoroutine (DestroyThisObject ());
                    }
                } else if (animName == "ants6_") {
                    GetComponent<UISprite> ().spriteName = "_ants6_";
					killSound.Play ();
                } else if (animName == "ants7_") {
                    GetComponent<UISprite> ().spriteName = "_ants7_";
					killSound.Play ();
                } else if (animName == "bee_") {
                    GetComponent<UISprite> ().spriteName = "_bee_";
					killSound.Play ();
                    Singleton <GV>.Instance.gameOver = true;
                }

                if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion != 15) {
                    if (Singleton <GV>.Instance.phase != 1 || Singleton <GV>.Instance.motion != 12) {
                        if (animName != "bee_") {
                            LeanTween.cancel (gameObject);
                            Singleton <GV>.Instance.DestroyCancelAnimCount++;
                            if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims)
                            {
                                LeanTween.dispatchEvent(1);
                            }
                        }
                    }
                } else {
                    if (Singleton <GV>.Instance.phase != 1 || Singleton <GV>.Instance.motion != 12) {
                        LeanTween.cancel (gameObject);
                        Singleton <GV>.Instance.DestroyCancelAnimCount++;
                        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
                            LeanTween.dispatchEvent (1);
                        }
                    }
                }            
            }

            // Maps the touch to trans coordinates: x = (touchX / (width / 2) - 1) × width / height
            // and y = touchY / (height / 2) - 1, with y capped at 0.76. On a 1280 × 720 screen, a
            // touch at (960, 700) gives x = 0.5 × 1.778 = 0.889 and y = 0.944, which is capped to
            // 0.76. Every drag handler repeats this mapping.
            tempVect3 = trans.transform.position;
            tempVect3.x = (UICamera.lastTouchPosition.x / (Screen.width / 2f)) - 1;
            tempVect3.x = tempVect3.x * (Screen.width * 1.0f / Screen.height);
            tempVect3.y = (UICamera.lastTouchPosition.y / (Screen.height / 2f)) - 1;
            if (tempVect3.y > 0.76f) {
                tempVect3.y = 0.76f;    
            }
            trans.transform.position = tempVect3;
        } else {
            // On release x is set to 2000 through localPosition, while y and z keep the world
            // values read above. This puts trans far to the side, away from the sprites.
            tempVect3 = trans.transform.position;
            tempVect3.x = 2000f;
            trans.transform.localPosition = tempVect3;
            
            Singleton <GV>.Instance.sundiJustPressed = false;
        }
    }

    /// <summary>
    /// At the start of a drag trans jumps to the touch point, so a sprite under the finger can
    /// register a trigger hit.
    /// </summary>
    void OnDragStart ()
    {
        tempVect3 = trans.transform.position;
        tempVect3.x = (UICamera.lastTouchPosition.x / (Screen.width / 2f)) - 1;
        tempVect3.x = tempVect3.x * (Screen.width * 1.0f / Screen.height);
        tempVect3.y = (UICamera.lastTouchPosition.y / (Screen.height / 2f)) - 1;
        if (tempVect3.y > 0.76f) {
            tempVect3.y = 0.76f;    
        }
        trans.transform.position = tempVect3;
    }

    /// <summary>
    /// delta is ignored. The position comes from UICamera.lastTouchPosition, so trans sits on the
    /// finger instead of drifting by accumulated deltas.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        tempVect3 = trans.transform.position;
        tempVect3.x = (UICamera.lastTouchPosition.x / (Screen.width / 2f)) - 1;
        tempVect3.x = tempVect3.x * (Screen.width * 1.0f / Screen.height);
        tempVect3.y = (UICamera.lastTouchPosition.y / (Screen.height / 2f)) - 1;
        if (tempVect3.y > 0.76f) {
            tempVect3.y = 0.76f;    
        }
        trans.transform.position = tempVect3;
    }

    /// <summary>
    /// Keeps trans on the touch point when the drag passes over this sprite, with the same mapping
    /// and the same 0.76 cap.
    /// </summary>
    void OnDragOver()
    {
        tempVect3 = trans.transform.position;
        tempVect3.x = (UICamera.lastTouchPosition.x / (Screen.width / 2f)) - 1;
        tempVect3.x = tempVect3.x * (Screen.width * 1.0f / Screen.height);
        tempVect3.y = (UICamera.lastTouchPosition.y / (Screen.height / 2f)) - 1;
        if (tempVect3.y > 0.76f) {
            tempVect3.y = 0.76f;    
        }
        trans.transform.position = tempVect3;
    }

    /// <summary>
    /// Applies the same update when the drag leaves this sprite, so trans stays under the finger at
    /// the sprite's edge.
    /// </summary>
    void OnDragOut()
    {
        tempVect3 = trans.transform.position;
        tempVect3.x = (UICamera.lastTouchPosition.x / (Screen.width / 2f)) - 1;
        tempVect3.x = tempVect3.x * (Screen.width * 1.0f / Screen.height);
        tempVect3.y = (UICamera.lastTouchPosition.y / (Screen.height / 2f)) - 1;
        if (tempVect3.y > 0.76f) {
            tempVect3.y = 0.76f;    
        }
        trans.transform.position = tempVect3;
    }

    /// <summary>
    /// The end of a drag leaves trans at the last touch point; only OnPress(false) moves it away to
    /// x = 2000.
    /// </summary>
    void OnDragEnd()
    {
        tempVect3 = trans.transform.position;
        tempVect3.x = (UICamera.lastTouchPosition.x / (Screen.width / 2f)) - 1;
        tempVect3.x = tempVect3.x * (Screen.width * 1.0f / Screen.height);
        tempVect3.y = (UICamera.lastTouchPosition.y / (Screen.height / 2f)) - 1;
        if (tempVect3.y > 0.76f) {
            tempVect3.y = 0.76f;    
        }
        trans.transform.position = tempVect3;
    }
		
		/// <summary>
		/// Turns a distance into a tween duration: seconds = factor × dist. The factor is 2 at
		/// level 1, 1.2 at level 2, 0.8 at level 3 and 0.7 at level 4. Above level 4 it is 0.8 -
		/// (level - 3) / 10, since the / 1.2 × 1.2 cancels, so level 5 gives 0.6 and level 7 gives
		/// 0.4; levels 3 and 4 already agree with this formula. Level 0 also takes the formula and
		/// gets 1.1. Example: dist 2.4 takes 4.8 s at level 1 and 1.44 s at level 5.
		/// </summary>
		float timeForDistance (float dist)
		{
				if (Singleton <GV>.Instance.level == 1) {
						return 2 * dist;
				} else if (Singleton <GV>.Instance.level == 2) {
						return 1.2f * dist;
				} else if (Singleton <GV>.Instance.level == 3) {
						return 0.79999995f * dist;
				} else if (Singleton <GV>.Instance.level == 4) {
						return 0.6999999f * dist;
				} else {
						// From level 10 on the factor stays at 0.1, so durations stay positive.
						return (0.8f - (Mathf.Min (Singleton <GV>.Instance.level, 10) - 3f) / 10f) / 1.2f * 1.2f * dist;
				}
		}
		
		
    /// <summary>
    /// Picks one tween chain from phase and motion. Phase 1 motions 1 to 15 and phase 2 motions 1
    /// to 5 and 200 are handled; motions 2, 3 and 4 use the same chain in both phases. Any other
    /// pair leaves the sprite at its start position.
    /// </summary>
    void StartMovement ()
    {
        if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 1) {
            MSSqaurMoveRight ();
        } else if ((Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 2) || 
				   (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 2)) {
            MSSineWaveAnimSequence ();
        } else if ((Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 3) ||
                   (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 3)) {
            MSZicZacAnimSequence ();
        } else if ((Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 4) || 
				   (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 4)) {
            MSVee ();
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 5) {
            MSHalfClockMotion ();
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 6) {
            FullCrossMotion ();
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 7) {
            SmallStraightRainMotion ();
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 8) {
            MSTelePortAnimSequence ();
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 9) {
            MSThreeDiamonds ();
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 10) {
            MSFourFlowers ();
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 11) {
            MSTwoColums ();
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 12) {
            MSBallToSundi ();
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 13) {
            MSForwardReverseTeleport ();
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 14) {
            MSFullClockStatic ();
        } else if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion == 15) {
            MSSpiralMove ();
        } else if (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 1) {
            MSSpiralCircularMove ();
        } else if (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 5) {
            MSBigDiamond ();
        } else if (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 200) {
            BigAntMovement ();
        }
    }
    /// <summary>
    /// Square-wave path run by four methods in turn: right to x 0.11, down 0.36, left to -0.11,
    /// down 0.36. Each horizontal leg first checks y &lt; -1.2 and ends the path there. From y 1.2
    /// the down legs reach 0.84, 0.48, 0.12, -0.24, -0.6, -0.96 and -1.32, so the path completes
    /// after the seventh down leg. At level 1 a horizontal leg lasts 0.44 s and a down leg 0.72 s.
    /// </summary>
    void MSSqaurMoveRight ()
    {
        // Rotate also adds the current x and y euler angles, so with x and y at 0 this is a plain
        // quarter turn. Across the four legs the turns are +90, -90, -90 and +90, which cancel
        // over one full cycle.
        tempVec3 = transform.eulerAngles;
        tempVec3.z = 90;

        transform.Rotate (tempVec3);

        if (transform.position.y < -1.2f) {
            MSSquareCompletingMotion ();
        } else {
						LeanTween.moveX (gameObject, 0.11f, timeForDistance (0.22f)).setOnComplete (MSSquareMoveDownR);
        }
    }
    
    /// <summary>
    /// moveY targets the current y minus 0.36, so each down leg starts from wherever the previous
    /// leg ended.
    /// </summary>
    void MSSquareMoveDownR ()
    {
        tempVec3 = transform.eulerAngles;
        tempVec3.z = -90;
        transform.Rotate (tempVec3);
				
				LeanTween.moveY (gameObject, gameObject.transform.position.y - 0.36f, timeForDistance (0.36f))
								.setOnComplete (MSSquareMoveLeft);
    }
    
    void MSSquareMoveLeft ()
    {
        tempVec3 = transform.eulerAngles;
        tempVec3.z = -90;
        transform.Rotate (tempVec3);

        if (transform.position.y < -1.2f) {
            MSSquareCompletingMotion ();
        } else {
						LeanTween.moveX (gameObject, -0.11f, timeForDistance (0.22f)).setOnComplete (MSSquareMoveDownL);
        }
    }
    
    void MSSquareMoveDownL ()
    {
        tempVec3 = transform.eulerAngles;
        tempVec3.z = 90;
        transform.Rotate (tempVec3);

				LeanTween.moveY (gameObject, gameObject.transform.position.y - 0.36f, timeForDistance (0.36f))
								.setOnComplete (MSSqaurMoveRight);
    }
    
    /// <summary>
    /// End-of-fall rule that the other completion methods repeat. A non-bee sprite that is still
    /// animating (frame rate above 0) costs one chance, sets updateChaances and vibrates, and every
    /// non-bee sprite is counted. If the count reaches the total, event 1 fires and this sprite is
    /// left for its own listener to remove 1.5 s later; otherwise it is destroyed at once. A bee
    /// that reaches the end costs no chance and is not counted.
    /// </summary>
    void MSSquareCompletingMotion ()
    {
        if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
        }
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }
    

    /// <summary>
    /// Starts three tweens at once. A 240 s value tween serves only as a per-frame tick for the
    /// orientation callback. A 0.001 s moveX snaps the sprite to the band's right edge, and its
    /// completion starts the swings. The third tween is the fall to -1.2. The band half-width is
    /// 0.11, 0.22 or 0.44 depending on cuurentSubbMotionState, and any other state gives a straight
    /// fall.
    /// </summary>
    void MSSineWaveAnimSequence ()
    {
        LeanTween.value (gameObject, MSSineWaveUpdateValueCallback, 0f, 1f, 240);
	   
        if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_SineWaveQuater) {
            LeanTween.moveX (gameObject, 0.11f, 0.001f)
                .setEase (LeanTweenType.easeInOutSine)
                    .setOnComplete (MSSineWaveMoveLeft);
        } else if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_SineWaveHalf) {
            LeanTween.moveX (gameObject, 0.22f, 0.001f)
                .setEase (LeanTweenType.easeInOutSine)
                    .setOnComplete (MSSineWaveMoveLeft);
        } else if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_SineWaveFull) {
            LeanTween.moveX (gameObject, 0.44f, 0.001f)
                .setEase (LeanTweenType.easeInOutSine)
                    .setOnComplete (MSSineWaveMoveLeft);
        }

				// The fall uses a fixed distance of 2.4 whatever the start height, so at level 1
				// it lasts 4.8 × 1.1 = 5.28 s.
				LeanTween.moveY (gameObject, -1.2f, timeForDistance (2.4f) * 1.1f).setOnComplete (MSSineWaveCompletingMotion);
    }

    /// <summary>
    /// Turns the sprite toward its direction of travel. The step from previousPoint is normalized,
    /// reversed below y = 0, and passed to LookAt as a world point. The resulting euler angles,
    /// with x zeroed and 90 added to z, are then applied with Rotate. val is ignored, and frames
    /// where the sprite has not moved change nothing.
    /// </summary>
    void MSSineWaveUpdateValueCallback (float val)
    {
        if (previousPoint != gameObject.transform.position) {
            if (gameObject.transform.position.y > 0) {
                tempVec3 = (gameObject.transform.position - previousPoint).normalized;
            } else {
                tempVec3 = (previousPoint - gameObject.transform.position).normalized;
            }
            gameObject.transform.LookAt (tempVec3);
            tempVec3 = gameObject.transform.eulerAngles;
            tempVec3.x = 0;
            tempVec3.z = tempVec3.z + 90;
            gameObject.transform.Rotate (tempVec3);

            previousPoint = gameObject.transform.position;
        }
    }

    /// <summary>
    /// Swing times depend only on the level, not on timeForDistance. The quarter and half bands
    /// take 0.8/0.74/0.68 s per swing and the full band takes twice that. Levels above 3 share the
    /// level-3 time. A level below 1 matches no branch and the swing chain stops.
    /// </summary>
    void MSSineWaveMoveLeft ()
    {
				if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_SineWaveQuater) {
						if (Singleton <GV>.Instance.level == 1) {
								LeanTween.moveX (gameObject, -0.11f, 0.8f)
										.setEase (LeanTweenType.easeInOutSine)
												.setOnComplete (MSSineWaveMoveRight);
						} else if (Singleton <GV>.Instance.level == 2) {
								LeanTween.moveX (gameObject, -0.11f, 0.74f)
										.setEase (LeanTweenType.easeInOutSine)
												.setOnComplete (MSSineWaveMoveRight);
						} else if (Singleton <GV>.Instance.level >= 3) {
								LeanTween.moveX (gameObject, -0.11f, 0.68f)
										.setEase (LeanTweenType.easeInOutSine)
												.setOnComplete (MSSineWaveMoveRight);
						}
				} else if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_SineWaveHalf) {
						if (Singleton <GV>.Instance.level == 1) {
								LeanTween.moveX (gameObject, -0.22f, 0.8f)
										.setEase (LeanTweenType.easeInOutSine)
												.setOnComplete (MSSineWaveMoveRight);
						} else if (Singleton <GV>.Instance.level == 2) {
								LeanTween.moveX (gameObject, -0.22f, 0.74f)
										.setEase (LeanTweenType.easeInOutSine)
												.setOnComplete (MSSineWaveMoveRight);
						} else if (Singleton <GV>.Instance.level >= 3) {
								LeanTween.moveX (gameObject, -0.22f, 0.68f)
										.setEase (LeanTweenType.easeInOutSine)
												.setOnComplete (MSSineWaveMoveRight);
						}
				} else if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_SineWaveFull) {
						if (Singleton <GV>.Instance.level == 1) {
								LeanTween.moveX (gameObject, -0.44f, 1.6f)
									.setEase (LeanTweenType.easeInOutSine)
										.setOnComplete (MSSineWaveMoveRight);
						} else if (Singleton <GV>.Instance.level == 2) {
								LeanTween.moveX (gameObject, -0.44f, 1.48f)
									.setEase (LeanTweenType.easeInOutSine)
											.setOnComplete (MSSineWaveMoveRight);
						} else if (Singleton <GV>.Instance.level >= 3) {
								LeanTween.moveX (gameObject, -0.44f, 1.36f)
									.setEase (LeanTweenType.easeInOutSine)
											.setOnComplete (MSSineWaveMoveRight);
						}
				}
    }
    /// <summary>
    /// Mirror of MSSineWaveMoveLeft with positive targets. The two methods call each other through
    /// onComplete with no end condition, so the swings stop only when this object's tweens are
    /// cancelled or it is destroyed. The level is read again on every swing.
    /// </summary>
    void MSSineWaveMoveRight ()
    {
				if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_SineWaveQuater) {
						if (Singleton <GV>.Instance.level == 1) {
								LeanTween.moveX (gameObject, 0.11f, 0.8f)
										.setEase (LeanTweenType.easeInOutSine)
												.setOnComplete (MSSineWaveMoveLeft);
						} else if (Singleton <GV>.Instance.level == 2) {
								LeanTween.moveX (gameObject, 0.11f, 0.74f)
										.setEase (LeanTweenType.easeInOutSine)
												.setOnComplete (MSSineWaveMoveLeft);
						} else if (Singleton <GV>.Instance.level >= 3) {
								LeanTween.moveX (gameObject, 0.11f, 0.68f)
										.setEase (LeanTweenType.easeInOutSine)
												.setOnComplete (MSSineWaveMoveLeft);
						}
				} else if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_SineWaveHalf) {
						if (Singleton <GV>.Instance.level == 1) {
								LeanTween.moveX (gameObject, 0.22f, 0.8f)
										.setEase (LeanTweenType.easeInOutSine)
												.setOnComplete (MSSineWaveMoveLeft);
						} else if (Singleton <GV>.Instance.level == 2) {
								LeanTween.moveX (gameObject, 0.22f, 0.74f)
										.setEase (LeanTweenType.easeInOutSine)
												.setOnComplete (MSSineWaveMoveLeft);
						} else if (Singleton <GV>.Instance.level >= 3) {
								LeanTween.moveX (gameObject, 0.22f, 0.68f)
										.setEase (LeanTweenType.easeInOutSine)
												.setOnComplete (MSSineWaveMoveLeft);
						}
				} else if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_SineWaveFull) {
						if (Singleton <GV>.Instance.level == 1) {
								LeanTween.moveX (gameObject, 0.44f, 1.6f)
									.setEase (LeanTweenType.easeInOutSine)
											.setOnComplete (MSSineWaveMoveLeft);
						} else if (Singleton <GV>.Instance.level == 2) {
								LeanTween.moveX (gameObject, 0.44f, 1.48f)
									.setEase (LeanTweenType.easeInOutSine)
											.setOnComplete (MSSineWaveMoveLeft);
						} else if (Singleton <GV>.Instance.level >= 3) {
								LeanTween.moveX (gameObject, 0.44f, 1.36f)
									.setEase (LeanTweenType.easeInOutSine)
											.setOnComplete (MSSineWaveMoveLeft);
						}
				}
    }
		
    /// <summary>
    /// End-of-fall handler for the sine wave, zig-zag and HMSZicZacAnimSequence falls; it applies
    /// the shared chance and count rule.
    /// </summary>
    void MSSineWaveCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }

    
    /// <summary>
    /// Same layout as the sine wave, but the swings set no ease and so use LeanTween's default
    /// linear easing, giving straight diagonal segments. The half-widths 0.11, 0.22 and 0.44 follow
    /// the ZicZac states, and the fall again ends in MSSineWaveCompletingMotion.
    /// </summary>
    void MSZicZacAnimSequence ()
    {
        LeanTween.value (gameObject, MSZicZacUpdateValueCallback, 0f, 1f, 240);
		
        if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_ZicZacQater) {
            LeanTween.moveX (gameObject, 0.11f, 0.001f)
                .setOnComplete (MSZicZacMoveLeft);
        } else if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_ZicZacHalf) {
            LeanTween.moveX (gameObject, 0.22f, 0.001f)
                .setOnComplete (MSZicZacMoveLeft);
        } else if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_ZicZacFull) {
            LeanTween.moveX (gameObject, 0.44f, 0.001f)
                .setOnComplete (MSZicZacMoveLeft);
        }

        
				LeanTween.moveY (gameObject, -1.2f, timeForDistance (2.4f) * 1.1f).setOnComplete (MSSineWaveCompletingMotion);
    }
    void MSZicZacUpdateValueCallback (float val)
    {
        if (previousPoint != gameObject.transform.position) {
            if (gameObject.transform.position.y > 0) {
                tempVec3 = (gameObject.transform.position - previousPoint).normalized;
            } else {
                tempVec3 = (previousPoint - gameObject.transform.position).normalized;
            }
            gameObject.transform.LookAt (tempVec3);
            tempVec3 = gameObject.transform.eulerAngles;
            tempVec3.x = 0;
            tempVec3.z = tempVec3.z + 90;
            gameObject.transform.Rotate (tempVec3);

            previousPoint = gameObject.transform.position;
        }
    }

    /// <summary>
    /// With no ease set, each swing moves at constant speed. A full-band swing covers 0.88 units in
    /// 1.6 s at level 1, which is 0.55 units per second. A quarter-band swing covers 0.22 in 0.8 s.
    /// </summary>
    void MSZicZacMoveLeft ()
    {
        if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_ZicZacQater) {
            if (Singleton <GV>.Instance.level == 1) {
                LeanTween.moveX (gameObject, -0.11f, 0.8f)
                        .setOnComplete (MSZicZacMoveRight);
            } else if (Singleton <GV>.Instance.level == 2) {
                LeanTween.moveX (gameObject, -0.11f, 0.74f)
                        .setOnComplete (MSZicZacMoveRight);
            } else if (Singleton <GV>.Instance.level >= 3) {
                LeanTween.moveX (gameObject, -0.11f, 0.68f)
                        .setOnComplete (MSZicZacMoveRight);
            }
        } else if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_ZicZacHalf) {
            if (Singleton <GV>.Instance.level == 1) {
                LeanTween.moveX (gameObject, -0.22f, 0.8f)
                        .setOnComplete (MSZicZacMoveRight);
            } else if (Singleton <GV>.Instance.level == 2) {
                LeanTween.moveX (gameObject, -0.22f, 0.74f)
                        .setOnComplete (MSZicZacMoveRight);
            } else if (Singleton <GV>.Instance.level >= 3) {
                LeanTween.moveX (gameObject, -0.22f, 0.68f)
                        .setOnComplete (MSZicZacMoveRight);
            }
        } else if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_ZicZacFull) {
            if (Singleton <GV>.Instance.level == 1) {
                LeanTween.moveX (gameObject, -0.44f, 1.6f)
                        .setOnComplete (MSZicZacMoveRight);
            } else if (Singleton <GV>.Instance.level == 2) {
                LeanTween.moveX (gameObject, -0.44f, 1.48f)
                        .setOnComplete (MSZicZacMoveRight);
            } else if (Singleton <GV>.Instance.level >= 3) {
                LeanTween.moveX (gameObject, -0.44f, 1.36f)
                        .setOnComplete (MSZicZacMoveRight);
            }
        }
    }

    /// <summary>
    /// Mirror of MSZicZacMoveLeft. The pair keeps looping until this object's tweens are cancelled
    /// or it is destroyed.
    /// </summary>
    void MSZicZacMoveRight ()
    {
        if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_ZicZacQater) {
            if (Singleton <GV>.Instance.level == 1) {
                LeanTween.moveX (gameObject, 0.11f, 0.8f)
                        .setOnComplete (MSZicZacMoveLeft);
            } else if (Singleton <GV>.Instance.level == 2) {
                LeanTween.moveX (gameObject, 0.11f, 0.74f)
                        .setOnComplete (MSZicZacMoveLeft);
            } else if (Singleton <GV>.Instance.level >= 3) {
                LeanTween.moveX (gameObject, 0.11f, 0.68f)
                        .setOnComplete (MSZicZacMoveLeft);
            }
        } else if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_ZicZacHalf) {
            if (Singleton <GV>.Instance.level == 1) {
                LeanTween.moveX (gameObject, 0.22f, 0.8f)
                        .setOnComplete (MSZicZacMoveLeft);
            } else if (Singleton <GV>.Instance.level == 2) {
                LeanTween.moveX (gameObject, 0.22f, 0.74f)
                        .setOnComplete (MSZicZacMoveLeft);
            } else if (Singleton <GV>.Instance.level >= 3) {
                LeanTween.moveX (gameObject, 0.22f, 0.68f)
                        .setOnComplete (MSZicZacMoveLeft);
            }
        } else if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_ZicZacFull) {
            if (Singleton <GV>.Instance.level == 1) {
                LeanTween.moveX (gameObject, 0.44f, 1.6f)
                        .setOnComplete (MSZicZacMoveLeft);
            } else if (Singleton <GV>.Instance.level == 2) {
                LeanTween.moveX (gameObject, 0.44f, 1.48f)
                        .setOnComplete (MSZicZacMoveLeft);
            } else if (Singleton <GV>.Instance.level >= 3) {
                LeanTween.moveX (gameObject, 0.44f, 1.36f)
                        .setOnComplete (MSZicZacMoveLeft);
            }
        }
    }

    void MSZicZacCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }


    /// <summary>
    /// Falls straight at a constant speed for the level, so sprites placed higher arrive later and
    /// the V keeps its shape. Phase 1 uses a factor of 1.05: "_6" at 1.8 travels 3.0, giving
    /// timeForDistance(3.15) = 6.3 s at level 1. Phase 2 uses 1.6: "_1" at 1.2 gives
    /// timeForDistance(3.84) = 4.608 s at level 2. The centre-line names take the sine path
    /// instead.
    /// </summary>
    void MSVee()
    {
        if (Singleton <GV>.Instance.phase == 1) {
            if (gameObject.name == "_22" || gameObject.name == "_23" || gameObject.name == "_24") {
                HMSSineWaveAnimSequence ();
            } else {
								LeanTween.moveY (gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.05f)).setOnComplete (MSSVeeCompletingMotion);
            }
        } else if (Singleton <GV>.Instance.phase == 2) {
            if (gameObject.name == "_10") {
                HMSSineWaveAnimSequence ();
            } else {
								LeanTween.moveY (gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.6f)).setOnComplete (MSSVeeCompletingMotion);
            }
        }
    }


    /// <summary>
    /// End of a straight V fall; applies the shared chance and count rule.
    /// </summary>
    void MSSVeeCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }
    
    /// <summary>
    /// Sine path for the V's centre-line sprites. The band is ±0.44 whatever cuurentSubbMotionState
    /// is, and the fall uses the 1.05 formula, so "_22" at 1.6 takes timeForDistance(2.94) = 5.88 s
    /// at level 1. Every level of 1 or more gets this same fall, and a lower level gets no fall
    /// tween at all.
    /// </summary>
    void HMSSineWaveAnimSequence ()
    {
        LeanTween.value (gameObject, HMSSineWaveUpdateValueCallback, 0f, 1f, 240);
	   
        if (Singleton <GV>.Instance.level == 1) {
            LeanTween.moveY (gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.05f))
                .setOnComplete (HMSSineWaveCompletingMotion);
        } else if (Singleton <GV>.Instance.level == 2) {
            LeanTween.moveY (gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.05f))
                .setOnComplete (HMSSineWaveCompletingMotion);
        } else if (Singleton <GV>.Instance.level >= 3) {
            LeanTween.moveY (gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.05f))
                .setOnComplete (HMSSineWaveCompletingMotion);
        }
        
        LeanTween.moveX (gameObject, 0.44f, 0.001f)
            .setEase (LeanTweenType.easeInOutSine)
                .setOnComplete (HMSSineWaveMoveLeft);
    }
	
    /// <summary>
    /// Works like the sine callback, except that z is offset by -90 while the sprite moves right
    /// and by +90 while it moves left, so its facing flips with its horizontal direction.
    /// </summary>
    void HMSSineWaveUpdateValueCallback (float val)
    {
        if (previousPoint != gameObject.transform.position) {
            if (gameObject.transform.position.y > 0) {
                tempVec3 = (gameObject.transform.position - previousPoint).normalized;
            } else {
                tempVec3 = (previousPoint - gameObject.transform.position).normalized;
            }
            gameObject.transform.LookAt (tempVec3);
            tempVec3 = gameObject.transform.eulerAngles;
            tempVec3.x = 0;
            if (gameObject.transform.position.x > previousPoint.x) {
                tempVec3.z = tempVec3.z - 90;
            } else {
                tempVec3.z = tempVec3.z + 90;
            }
            gameObject.transform.Rotate (tempVec3);
            previousPoint = gameObject.transform.position;
        }
    }

    /// <summary>
    /// Swings across the full 0.88 units with sine easing, taking 0.8, 0.74 or 0.68 s depending on
    /// level. A level below 1 matches no branch and ends the swings.
    /// </summary>
    void HMSSineWaveMoveLeft ()
    {
        if (Singleton <GV>.Instance.level == 1) {
            LeanTween.moveX (gameObject, -0.44f, 0.8f)
                .setEase (LeanTweenType.easeInOutSine)
                    .setOnComplete (HMSSineWaveMoveRight);
        } else if (Singleton <GV>.Instance.level == 2) {
            LeanTween.moveX (gameObject, -0.44f, 0.74f)
                .setEase (LeanTweenType.easeInOutSine)
                    .setOnComplete (HMSSineWaveMoveRight);
        } else if (Singleton <GV>.Instance.level >= 3) {
            LeanTween.moveX (gameObject, -0.44f, 0.68f)
                .setEase (LeanTweenType.easeInOutSine)
                    .setOnComplete (HMSSineWaveMoveRight);
        }
    }

    void HMSSineWaveMoveRight ()
    {
        if (Singleton <GV>.Instance.level == 1) {
            LeanTween.moveX (gameObject, 0.44f, 0.8f)
                .setEase (LeanTweenType.easeInOutSine)
                    .setOnComplete (HMSSineWaveMoveLeft);
        } else if (Singleton <GV>.Instance.level == 2) {
            LeanTween.moveX (gameObject, 0.44f, 0.74f)
                .setEase (LeanTweenType.easeInOutSine)
                    .setOnComplete (HMSSineWaveMoveLeft);
        } else if (Singleton <GV>.Instance.level >= 3) {
            LeanTween.moveX (gameObject, 0.44f, 0.68f)
                .setEase (LeanTweenType.easeInOutSine)
                    .setOnComplete (HMSSineWaveMoveLeft);
        }
    }

    /// <summary>
    /// Reaching the bottom on this path only destroys the sprite: no chance is lost and
    /// DestroyCancelAnimCount does not change.
    /// </summary>
    void HMSSineWaveCompletingMotion ()
    {
        Destroy (gameObject);
    }

    /// <summary>
    /// Falls using the 1.05 formula while the z angle swings between 87 and -87, one swing every
    /// 0.4 s. rotateZ targets an absolute angle, so the first swing turns 87° and each later swing
    /// turns 174° in the same 0.4 s. The column at _x starts toward -87 and the other column toward
    /// 87, so the two columns swing in opposite directions.
    /// </summary>
    void MSHalfClockMotion ()
    {
				LeanTween.moveY (gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.05f)).setOnComplete (MSHalfClockCompletingMotion);
	   
        // Exact float equality works here because PositioningOnStartup copied _x unchanged and no
        // tween has moved x yet.
        if (transform.position.x == Singleton <GV>.Instance._x) {
            MSHalfClockRotateRight ();
        } else {
            MSHalfClockRotateLeft ();
        }
    }

    /// <summary>
    /// The two swing methods call each other through onComplete until the tweens are cancelled or
    /// the sprite is destroyed.
    /// </summary>
    void MSHalfClockRotateLeft ()
    {
        LeanTween.rotateZ (gameObject, 87, 0.4f).setOnComplete (MSHalfClockRotateRight);
    }

    void MSHalfClockRotateRight ()
    {
        LeanTween.rotateZ (gameObject, -87, 0.4f).setOnComplete (MSHalfClockRotateLeft);
    }

    void MSHalfClockCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }

    /// <summary>
    /// Falls to -1.2 while sliding across to the opposite side. The slide takes timeForDistance(y +
    /// 1.6), longer than the fall's timeForDistance((y + 1.2) × 1.1), so the sprite has not reached
    /// ±0.5 when the fall ends. From (0.5, 1.2) at level 1 the fall takes 5.28 s and the slide 5.6
    /// s, so x ends near 0.5 - 0.943 = -0.443.
    /// </summary>
    void FullCrossMotion ()
    {
				LeanTween.moveY (gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.1f)).setOnComplete (MSFullCrossCompletingMotion);
        
        // A sprite at x > 0 crosses to -0.5. One at x ≤ 0, which includes the odd names at -0.5,
        // crosses to 0.5.
        if (gameObject.transform.position.x > 0) {
						LeanTween.moveX (gameObject, -0.5f, timeForDistance(gameObject.transform.position.y + 1.6f));
        } else {
						LeanTween.moveX (gameObject, 0.5f, timeForDistance(gameObject.transform.position.y + 1.6f));
        }

        LeanTween.value (gameObject, MSFullCrossUpdateValueCallback, 0f, 1f, 240f);
    }
    
    void MSFullCrossUpdateValueCallback (float val)
    {
        if (previousPoint != gameObject.transform.position) {
            if (gameObject.transform.position.y > 0) {
                tempVec3 = (gameObject.transform.position - previousPoint).normalized;
            } else {
                tempVec3 = (previousPoint - gameObject.transform.position).normalized;
            }
            gameObject.transform.LookAt (tempVec3);
            tempVec3 = gameObject.transform.eulerAngles;
            tempVec3.x = 0;
            tempVec3.z = tempVec3.z + 90;
            gameObject.transform.Rotate (tempVec3);

            previousPoint = gameObject.transform.position;
        }
    }

    /// <summary>
    /// End of the cross fall; applies the shared chance and count rule.
    /// </summary>
    void MSFullCrossCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }
	
    /// <summary>
    /// Name "11" orbits a pivot via HMSSpiralMove. The other names fall straight with a factor of
    /// 1.1, so "4" at 2.05 takes timeForDistance(3.575) = 7.15 s at level 1.
    /// </summary>
    void SmallStraightRainMotion ()
    {
        if (gameObject.name == "11") {
            HMSSpiralMove ();
        } else {
						LeanTween.moveY (gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.1f))
										.setOnComplete (MSSmallStraightRainCompletingMotion);
        }
    }
    
    void MSSmallStraightRainCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }

    /// <summary>
    /// Creates the pivot 0.01 above the sprite in the ZicZacQater state and 0.36 below it
    /// otherwise, then turns the sprite 90°. Only the pivot is tweened to -1.2, over
    /// timeForDistance(3.08), which is 6.16 s at level 1. The sprite moves only by orbiting the
    /// pivot's current position in the value tween's callback.
    /// </summary>
    void HMSSpiralMove ()
    {
        tmpObj = new GameObject ();
        tempVec3 = gameObject.transform.position;

				if (Singleton<GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_ZicZacQater) {
						tempVec3.y = gameObject.transform.position.y + 0.01f;
				} else {
						tempVec3.y = gameObject.transform.position.y - 0.36f;
				}
        
        tmpObj.transform.position = tempVec3;

        tempVec3 = gameObject.transform.rotation.eulerAngles;
        tempVec3.z = 90;
        gameObject.transform.Rotate (tempVec3);
        
        LeanTween.moveY (tmpObj, -1.2f, timeForDistance(3.08f)).setOnComplete (HMSViralCompletingMotion);
        LeanTween.value (gameObject, HMSViralUpdateValueCallback, 0f, 1f, 240f);
    }
    
    /// <summary>
    /// Turns 300 × deltaTime degrees per frame, which is 300° per second at any frame rate, with a
    /// positive angle about Vector3.forward. val is ignored.
    /// </summary>
    void HMSViralUpdateValueCallback (float val)
    {
        gameObject.transform.RotateAround (tmpObj.transform.position, Vector3.forward, 300 * Time.deltaTime);
    }
    
    /// <summary>
    /// Runs when the pivot lands and destroys both objects, with no chance lost and no count.
    /// </summary>
    void HMSViralCompletingMotion ()
    {
        Destroy (gameObject);
        Destroy (tmpObj);
    }

    /// <summary>
    /// Three legs: a fall to 0.4, a hidden leg to -0.1 while the object is inactive, then a visible
    /// fall to -1.2. The first leg applies a factor of 1.1 to its real length. The values 0.55 and
    /// 1.21 equal the other two legs' lengths, 0.5 and 1.1, times the same 1.1. From y 1.2 at level
    /// 1 the legs last 1.76, 1.1 and 2.42 s.
    /// </summary>
    void MSTelePortAnimSequence ()
    {
				LeanTween.moveY (gameObject, 0.4f, timeForDistance((gameObject.transform.position.y - 0.4f) * 1.1f)).setOnComplete (MSTelePortSecondTween);
    }
    
    void MSTelePortSecondTween ()
    {
        // While inactive during this leg, the sprite is not drawn and cannot be clicked or
        // touched.
        gameObject.SetActive (false);
				LeanTween.moveY (gameObject, -0.1f, timeForDistance(0.55f)).setOnComplete (MSTelePortThirdTween);
    }

    void MSTelePortThirdTween ()
    {
        gameObject.SetActive (true);
				LeanTween.moveY (gameObject, -1.2f, timeForDistance(1.21f)).setOnComplete (MSTelePortCompletingMotion);
    }

    void MSTelePortCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }

    /// <summary>
    /// Falls at the plain level speed with no extra factor, so each ring keeps its shape. Name "9"
    /// at 2.6 travels 3.8 and takes 4.56 s at level 2.
    /// </summary>
    void MSThreeDiamonds ()
    {
				LeanTween.moveY (gameObject, -1.2f, timeForDistance(gameObject.transform.position.y + 1.2f)).setOnComplete (MSThreeDiamondsCompletingMotion);
    }
    
    void MSThreeDiamondsCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }

    /// <summary>
    /// Also a plain-speed fall, so the clusters land in order of height. The cluster centred at
    /// (0.3, 1.3) takes about 5 s at level 1, and the one at (-0.3, 2.8) about 8 s.
    /// </summary>
    void MSFourFlowers ()
    {
				LeanTween.moveY (gameObject, -1.2f, timeForDistance(gameObject.transform.position.y + 1.2f)).setOnComplete (MSFourFlowersCompletingMotion);
    }
    
    void MSFourFlowersCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }
    
    /// <summary>
    /// Two interleaved columns falling straight down. The 1.05 factor slows them slightly compared
    /// with a plain timeForDistance of the distance.
    /// </summary>
    void MSTwoColums ()
    {
				// Name "4" at 1.68 travels 2.88; times 1.05 that is 3.024, which lasts 6.048 s at
				// level 1.
				LeanTween.moveY (gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.05f)).setOnComplete (MSTwoColumsCompletingMotion);
    }
    
    void MSTwoColumsCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }

    /// <summary>
    /// The slowest of the straight falls, with a factor of 1.25. Name "3" at 1.5 takes
    /// timeForDistance(3.375) = 4.05 s at level 2. A motion 12 sprite hit once keeps this tween
    /// running.
    /// </summary>
    void MSBallToSundi ()
    {
				LeanTween.moveY (gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.25f)).setOnComplete (MSBallToSundiCompletingMotion);
    }
    
    void MSBallToSundiCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }
	
    /// <summary>
    /// Falls to 0.4, jumps back up to 0.8, then drops to -0.2 and on to -1.2. The leg durations are
    /// timeForDistance of each leg's length, so speed is constant at a given level.
    /// </summary>
    void MSForwardReverseTeleport ()
    {
				// At level 1 from y 1.2, this leg lasts timeForDistance(0.96) = 1.92 s. The next
				// legs take 0.48 s up to 0.8, 0.8 s down to -0.2 and 2.4 s down to -1.2.
				LeanTween.moveY (gameObject, 0.4f, timeForDistance((gameObject.transform.position.y - 0.4f) * 1.2f)).setOnComplete (MSForwardReverseBoostSecondTween);
    }
    
    void MSForwardReverseBoostSecondTween ()
    {
        LeanTween.moveY (gameObject, 0.8f, timeForDistance(0.24000001f)).setOnComplete (MSForwardReverseBoostThirdTween);
    }
    
    void MSForwardReverseBoostThirdTween ()
    {
        LeanTween.moveY (gameObject, -0.2f, timeForDistance(0.40000004f)).setOnComplete (MSForwardReverseBoostFourthTween);
    }
    
    void MSForwardReverseBoostFourthTween ()
    {
				LeanTween.moveY (gameObject, -1.2f, timeForDistance(1.2f)).setOnComplete (MSForwardReverseBoostCompletingMotion);
    }
    
    /// <summary>
    /// End of the four-leg path; applies the shared chance and count rule.
    /// </summary>
    void MSForwardReverseBoostCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }

    /// <summary>
    /// Name "7" takes the zig-zag path, and the pairs 1-2, 3-4 and 5-6 stop at y 0, 0.2 and 0.4.
    /// Each pair starts 1.2 above its stop, so all six travel timeForDistance(1.32), which is 2.64
    /// s at level 1, and begin their spin together. Any other name starts no tween.
    /// </summary>
    void MSFullClockStatic ()
    {
        if (gameObject.name == "7") {
            HMSZicZacAnimSequence ();
        } else if (gameObject.name == "1" || gameObject.name == "2") {
            LeanTween.moveY (gameObject, 0.0f, timeForDistance(gameObject.transform.position.y * 1.1f)).setOnComplete (MSRoundClockStaticReachedInCentre);
        } else if (gameObject.name == "3" || gameObject.name == "4") {
            LeanTween.moveY (gameObject, 0.2f, timeForDistance((gameObject.transform.position.y - 0.2f) * 1.1f)).setOnComplete (MSRoundClockStaticReachedInCentre);
        } else if (gameObject.name == "5" || gameObject.name == "6") {
            LeanTween.moveY (gameObject, 0.4f, timeForDistance((gameObject.transform.position.y - 0.4f) * 1.1f)).setOnComplete (MSRoundClockStaticReachedInCentre);
        }
    }
    
    /// <summary>
    /// Spins the sprite a full turn about Vector3.back in 0.5 s, then continues the fall.
    /// </summary>
    void MSRoundClockStaticReachedInCentre ()
    {
        LeanTween.rotateAround (gameObject, Vector3.back, 360.0f, 0.5f).setOnComplete (MSRoundClockStaticGetRotated);
    }

    /// <summary>
    /// All three branches use the same formula. The pair at 0 travels 1.2 × 1.1 = 1.32 and the pair
    /// at 0.4 travels 1.6 × 1.1 = 1.76, so the pairs land one after another.
    /// </summary>
    void MSRoundClockStaticGetRotated ()
    {
        if (gameObject.name == "1" || gameObject.name == "2") {
						LeanTween.moveY (gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.1f)).setOnComplete (MSRoundClockStaticCompletingMotion);
        } else if (gameObject.name == "3" || gameObject.name == "4") {
						LeanTween.moveY (gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.1f)).setOnComplete (MSRoundClockStaticCompletingMotion);
        } else if (gameObject.name == "5" || gameObject.name == "6") {
						LeanTween.moveY (gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.1f)).setOnComplete (MSRoundClockStaticCompletingMotion);
        }
    }
    
    void MSRoundClockStaticCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }
    
    /// <summary>
    /// Zig-zag for name "7" of motion 14, with a fixed ±0.44 band and linear swings. The fall
    /// ignores the start height and lasts timeForDistance(2.64) × 1.1, which is 5.808 s at level 1.
    /// It ends in MSSineWaveCompletingMotion, so unlike the HMS sine path this sprite can cost a
    /// chance and is counted.
    /// </summary>
    void HMSZicZacAnimSequence ()
    {
        LeanTween.value (gameObject, HMSZicZacUpdateValueCallback, 0.0f, 1.0f, 240);

				LeanTween.moveY (gameObject, -1.2f, timeForDistance(2.64f) * 1.1f).setOnComplete (MSSineWaveCompletingMotion);
		
        LeanTween.moveX (gameObject, 0.44f, 0.001f).setOnComplete (HMSZicZacMoveLeft);
    }
	
    void HMSZicZacUpdateValueCallback (float val)
    {
        if (previousPoint != gameObject.transform.position) {
            if (gameObject.transform.position.y > 0) {
                tempVec3 = (gameObject.transform.position - previousPoint).normalized;
            } else {
                tempVec3 = (previousPoint - gameObject.transform.position).normalized;
            }
            gameObject.transform.LookAt (tempVec3);
            tempVec3 = gameObject.transform.eulerAngles;
            tempVec3.x = 0;
            if (gameObject.transform.position.x > previousPoint.x) {
                tempVec3.z = tempVec3.z - 90;
            } else {
                tempVec3.z = tempVec3.z + 90;
            }
            gameObject.transform.Rotate (tempVec3);
            previousPoint = gameObject.transform.position;
        }
    }
    
    /// <summary>
    /// Linear swings across 0.88 units, lasting 0.8, 0.74 or 0.68 s depending on level. A level
    /// below 1 stops the swings while the fall continues.
    /// </summary>
    void HMSZicZacMoveLeft ()
    {
        if (Singleton <GV>.Instance.level == 1) {
            LeanTween.moveX (gameObject, -0.44f, 0.8f).setOnComplete (HMSZicZacMoveRight);
        } else if (Singleton <GV>.Instance.level == 2) {
            LeanTween.moveX (gameObject, -0.44f, 0.74f)
                .setOnComplete (HMSZicZacMoveRight);
        } else if (Singleton <GV>.Instance.level >= 3) {
            LeanTween.moveX (gameObject, -0.44f, 0.68f)
                .setOnComplete (HMSZicZacMoveRight);
        }
    }

    void HMSZicZacMoveRight ()
    {
        if (Singleton <GV>.Instance.level == 1) {
            LeanTween.moveX (gameObject, 0.44f, 0.8f)
                .setOnComplete (HMSZicZacMoveLeft);
        } else if (Singleton <GV>.Instance.level == 2) {
            LeanTween.moveX (gameObject, 0.44f, 0.74f)
                .setOnComplete (HMSZicZacMoveLeft);
        } else if (Singleton <GV>.Instance.level >= 3) {
            LeanTween.moveX (gameObject, 0.44f, 0.68f)
                .setOnComplete (HMSZicZacMoveLeft);
        }
    }

    void HMSZicZacCompletingMotion ()
    {
        Destroy (gameObject);
    }

    /// <summary>
    /// Orbits the sprite around a falling pivot. In the ZicZacQater state the pivot sits 0.01 above
    /// the sprite, and the fall time depends on level and name. At every level, name 3 takes 7/6
    /// and names 4 and 5 take 8/6 of the time given to names 1 and 2; at level 2 those are 4.6,
    /// 5.3667 and 6.1333 s. In other states the pivot sits 0.3 above and falls over
    /// timeForDistance(2.4).
    /// </summary>
    void MSSpiralMove ()
    {
        tmpObj = new GameObject ();
        tempVec3 = gameObject.transform.position;
        if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_ZicZacQater) {
            tempVec3.y = gameObject.transform.position.y + 0.01f;
        } else {
            tempVec3.y = gameObject.transform.position.y + 0.3f;
        }
        tmpObj.transform.position = tempVec3;

        tempVec3 = gameObject.transform.rotation.eulerAngles;
        tempVec3.z = 90;
        gameObject.transform.Rotate (tempVec3);
        if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_ZicZacQater) {
            if (Singleton <GV>.Instance.level == 1) {
                if (gameObject.name == "1" || gameObject.name == "2") {
										LeanTween.moveY (tmpObj, -1.2f, 6f).setOnComplete (MSViralCompletingMotion);
                } else if (gameObject.name == "3") {
										LeanTween.moveY (tmpObj, -1.2f, 7f).setOnComplete (MSViralCompletingMotion);
                } else if (gameObject.name == "4" || gameObject.name == "5") {
										LeanTween.moveY (tmpObj, -1.2f, 7.9999995f).setOnComplete (MSViralCompletingMotion);
                }
            } else if (Singleton <GV>.Instance.level == 2) {
                if (gameObject.name == "1" || gameObject.name == "2") {
										LeanTween.moveY (tmpObj, -1.2f, 4.6f).setOnComplete (MSViralCompletingMotion);
                } else if (gameObject.name == "3") {
										LeanTween.moveY (tmpObj, -1.2f, 5.3666663f).setOnComplete (MSViralCompletingMotion);
                } else if (gameObject.name == "4" || gameObject.name == "5") {
										LeanTween.moveY (tmpObj, -1.2f, 6.1333327f).setOnComplete (MSViralCompletingMotion);
                }
            } else if (Singleton <GV>.Instance.level == 3) {
                if (gameObject.name == "1" || gameObject.name == "2") {
										LeanTween.moveY (tmpObj, -1.2f, 3.5f).setOnComplete (MSViralCompletingMotion);
                } else if (gameObject.name == "3") {
										LeanTween.moveY (tmpObj, -1.2f, 4.083333f).setOnComplete (MSViralCompletingMotion);
                } else if (gameObject.name == "4" || gameObject.name == "5") {
										LeanTween.moveY (tmpObj, -1.2f, 4.6666665f).setOnComplete (MSViralCompletingMotion);
                }
            } else if (Singleton <GV>.Instance.level > 3) {
                if (gameObject.name == "1" || gameObject.name == "2") {
										// The base duration would reach 0 at level 10, so from level 9 on it stays at 0.5 s.
										LeanTween.moveY (tmpObj, -1.2f, 3.5f - (Mathf.Min (Singleton <GV>.Instance.level, 9) - 3) * 0.5f).setOnComplete (MSViralCompletingMotion);
                } else if (gameObject.name == "3") {
										// At level 5, names 1 and 2 take 2.5 s, name 3 takes
										// 2.9167 s and names 4 and 5 take 3.3333 s. In this state,
										// names outside 1 to 5 and levels below 1 get no pivot
										// tween.
										LeanTween.moveY (tmpObj, -1.2f, 1.1666666f * (3.5f - (Mathf.Min (Singleton <GV>.Instance.level, 9) - 3) * 0.5f)).setOnComplete (MSViralCompletingMotion);
                } else if (gameObject.name == "4" || gameObject.name == "5") {
										LeanTween.moveY (tmpObj, -1.2f, 1.3333333f * (3.5f - (Mathf.Min (Singleton <GV>.Instance.level, 9) - 3) * 0.5f)).setOnComplete (MSViralCompletingMotion);
                }
            }
        } else {
						LeanTween.moveY (tmpObj, -1.2f, timeForDistance(2.4f)).setOnComplete (MSViralCompletingMotion);
        }               
        LeanTween.value (gameObject, MSViralUpdateValueCallback, 0.0f, 1.0f, 240f);
    }
    
    /// <summary>
    /// Sets the orbit speed each frame. In the ZicZacQater state the angle is negative: 400, 600 or
    /// 800° per second for levels 1 to 3, and 600 + (level - 3) × 100 above that, so level 4 gives
    /// 700 and level 6 gives 900. A level below 1 gives no orbit. Other states orbit with a
    /// positive 400° per second.
    /// </summary>
    void MSViralUpdateValueCallback (float val)
    {
        if (Singleton <GV>.Instance.cuurentSubbMotionState == GV.SubbMotionState.SubbMotionState_ZicZacQater) {
            if (Singleton <GV>.Instance.level == 1) {
                gameObject.transform.RotateAround (tmpObj.transform.position, Vector3.forward, -400 * Time.deltaTime);
            } else if (Singleton <GV>.Instance.level == 2) {
                gameObject.transform.RotateAround (tmpObj.transform.position, Vector3.forward, -600 * Time.deltaTime);
            } else if (Singleton <GV>.Instance.level == 3) {
                gameObject.transform.RotateAround (tmpObj.transform.position, Vector3.forward, -800 * Time.deltaTime);
            } else if (Singleton <GV>.Instance.level > 3) {
                gameObject.transform.RotateAround (tmpObj.transform.position, Vector3.forward, -(600 + (Singleton <GV>.Instance.level - 3) * 100) * Time.deltaTime);
            }
        } else {
            gameObject.transform.RotateAround (tmpObj.transform.position, Vector3.forward, 400 * Time.deltaTime);
        }
    }
    
    /// <summary>
    /// Unlike the other completion methods, the count rises for bees too, matching the motion 15
    /// hit path, which counts every hit.
    /// </summary>
    void MSViralCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				// The pivot is destroyed here, or with this object by DestroyingAnts when event 1
				// fires.
				Singleton<GV>.Instance.DestroyCancelAnimCount++;
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
            Destroy (tmpObj);
        }
    }

    /// <summary>
    /// Phase 2 motion 1. Names 4, 5 and 6 fall straight over timeForDistance(2.4) and never create
    /// a pivot. The other names get a pivot 0.3 above, turn 90° and orbit it at 400° per second
    /// while the pivot falls over the same time. The orbit's value tween lasts 6 s, which is longer
    /// than that fall at level 1 and above (4.8 s at most).
    /// </summary>
    void MSSpiralCircularMove ()
    {
        if (gameObject.name == "4" || gameObject.name == "5" || gameObject.name == "6") {
						LeanTween.moveY (gameObject, -1.2f, timeForDistance(2.4f)).setOnComplete (MSSpiralCircularCompletingMotion);
        } else {
            tmpObj = new GameObject ();
            tempVec3 = gameObject.transform.position;
            tempVec3.y = gameObject.transform.position.y + 0.3f;
            tmpObj.transform.position = tempVec3;

            tempVec3 = transform.rotation.eulerAngles;
            tempVec3.z = 90;
            gameObject.transform.Rotate (tempVec3);

            LeanTween.moveY (tmpObj, -1.2f, timeForDistance(2.4f)).setOnComplete (MSSpiralCircularCompletingMotion);
            LeanTween.value (gameObject, MSSpiralCircularUpdateValueCallback, 0.0f, 1.0f, 6f);
        }
    }
    
    void MSSpiralCircularUpdateValueCallback (float val)
    {
        gameObject.transform.RotateAround (tmpObj.transform.position, Vector3.forward, 400 * Time.deltaTime);
    }
    
    /// <summary>
    /// Destroy takes effect at the end of the frame, so gameObject.name can still be read after it.
    /// Names 1 to 3 are the ones that created a pivot.
    /// </summary>
    void MSSpiralCircularCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
            if (gameObject.name == "1" || gameObject.name == "2" || gameObject.name == "3") {
                Destroy (tmpObj);
            }
        }
    }

    /// <summary>
    /// Plain-speed fall for the phase 2 diamond, so the outline keeps its shape. At level 1, "1" at
    /// 1.2 lands after 4.8 s and "16" at 2.8 after 8 s.
    /// </summary>
    void MSBigDiamond ()
    {
				LeanTween.moveY (gameObject, -1.2f, timeForDistance(gameObject.transform.position.y + 1.2f))
										.setOnComplete (MSBigDiamondCompletingMotion);
    }
    
    void MSBigDiamondCompletingMotion ()
    {
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_" && GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
						Singleton<GV>.Instance.chances--;
						Singleton<GV>.Instance.updateChaances = true;
						Singleton<GV>.Instance.MakeVibrations ();
				}
				if (GetComponent<UISpriteAnimation> ().namePrefix != "bee_") {
						Singleton<GV>.Instance.DestroyCancelAnimCount++;
				}
        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
            LeanTween.dispatchEvent (1);
        } else {
            Destroy (gameObject);
        }
    }

    /// <summary>
    /// Both branches start the same fall, timeForDistance(y + 1.2) measured from _By. For example,
    /// _By 0.5 at level 2 gives 1.7 × 1.2 = 2.04 s.
    /// </summary>
    void BigAntMovement ()
    {
        if (gameObject.transform.position.y > 0) {
						LeanTween.moveY (gameObject, -1.2f, timeForDistance(gameObject.transform.position.y + 1.2f)).setOnComplete (MSBigAntCompletingMotion);
        } else {
						LeanTween.moveY (gameObject, -1.2f, timeForDistance(gameObject.transform.position.y + 1.2f)).setOnComplete (MSBigAntCompletingMotion);
        }
    }

    /// <summary>
    /// Reaching the bottom on this path costs a chance whatever the prefix, and destroys the sprite
    /// at once without counting it or firing event 1. A hit in phase 2 cancels the fall first, so a
    /// sprite that was hit never gets here.
    /// </summary>
    void MSBigAntCompletingMotion ()
    {
        Singleton <GV>.Instance.chances--;
        Singleton <GV>.Instance.updateChaances = true;
				Singleton<GV>.Instance.MakeVibrations ();
        Destroy (gameObject);
    }

    /// <summary>
    /// Listener for event 1, registered in Start. The LTEvent is not read; the call only starts the
    /// delayed removal.
    /// </summary>
    void DestroyObject (LTEvent e)
    {
        StartCoroutine (DestroyingAnts ());
    }

    IEnumerator DestroyingAnts ()
    {
        // WaitForSeconds runs on scaled time, so while Time.timeScale is 0 both the removal and
        // initiateNextMove wait. Each listening sprite sets initiateNextMove when it is removed.
        yield return new WaitForSeconds (1.5f);
        Destroy (gameObject);
        // A spiral move's pivot goes with its object.
        if (tmpObj != null) {
            Destroy (tmpObj);
        }
        Singleton <GV>.Instance.initiateNextMove = true;
    }

    /// <summary>
    /// Treats contact with the collider named "Sprite_Trans" as a hit, using the same guard and
    /// rules as OnClick, so a press or drag can hit every sprite trans passes over. This is the 3D
    /// trigger callback, so both objects need 3D colliders, with Unity's usual rigidbody
    /// requirement for trigger events.
    /// </summary>
    void OnTriggerEnter (Collider other)
    {
        if (other.gameObject.name == "Sprite_Trans" && GetComponent<UISpriteAnimation> ().framesPerSecond != 0 && Time.timeScale != 0) {
            
            if (Singleton <GV>.Instance.phase != 1 || Singleton <GV>.Instance.motion != 12) {
                if (GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
                    Singleton <GV>.Instance.score++;
                    Singleton <GV>.Instance.updateScore = true;    
                }
                GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
            }
            
            animName = GetComponent<UISpriteAnimation> ().namePrefix;
            if (animName == "ants0_") {
                GetComponent<UISprite> ().spriteName = "_ants0_";
				killSound.Play ();
                if (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 200) {
                    StartCoroutine (DestroyThisObject ());
                }
            } else if (animName == "ants1_") {
                GetComponent<UISprite> ().spriteName = "_ants1_";
				killSound.Play ();
            } else if (animName == "ants2_") {
                GetComponent<UISprite> ().spriteName = "_ants2_";
				killSound.Play ();
            } else if (animName == "ants3_") {
                if (Singleton <GV>.Instance.phase != 1 || Singleton <GV>.Instance.motion != 12) {
                    GetComponent<UISprite> ().spriteName = "_ants3_";
					killSound.Play ();
                } else if (!Singleton <GV>.Instance.sundiJustPressed) {
                    GetComponent<UISpriteAnimation> ().namePrefix = "ants4_";
					killSound.Play ();
                    if (GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
                        Singleton <GV>.Instance.score++;
                        Singleton <GV>.Instance.updateScore = true;
                    }
                    tempVec3 = transform.position;
                    tempVec3.y = tempVec3.y - 0.3f;
                    transform.position = tempVec3;
                    
                    Singleton <GV>.Instance.sundiJustPressed = true;
                }
            } else if (animName == "ants4_") {
                // Here the finishing hit on an ants4_ sprite can come from dragging trans onto it,
                // as long as no ants4_ or motion 12 ants3_ hit has set sundiJustPressed since the
                // last release.
                if (!Singleton <GV>.Instance.sundiJustPressed) {
                    GetComponent<UISprite> ().spriteName = "_ants4_";
					killSound.Play ();
                    LeanTween.cancel (gameObject);
                    if (GetComponent<UISpriteAnimation> ().framesPerSecond > 0) {
                        Singleton <GV>.Instance.score++;
                        Singleton <GV>.Instance.updateScore = true;
                    }
                    GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
                    
                    Singleton <GV>.Instance.sundiJustPressed = true;
                    
                    LeanTween.cancel (gameObject);
                    Singleton <GV>.Instance.DestroyCancelAnimCount++;
                    if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
                        LeanTween.dispatchEvent (1);
                    }
                }
            } else if (animName == "ants5_") {
                GetComponent<UISprite> ().spriteName = "_ants5_";
				killSound.Play ();
                if (Singleton <GV>.Instance.phase == 2 && Singleton <GV>.Instance.motion == 200) {
                    StartCoroutine (DestroyThisObject ());
                }
            } else if (animName == "ants6_") {
                GetComponent<UISprite> ().spriteName = "_ants6_";
				killSound.Play ();
            } else if (animName == "ants7_") {
                GetComponent<UISprite> ().spriteName = "_ants7_";
				killSound.Play ();
            } else if (animName == "bee_") {
                GetComponent<UISprite> ().spriteName = "_bee_";
				killSound.Play ();
                Singleton <GV>.Instance.gameOver = true;
            }
            
            if (Singleton <GV>.Instance.phase == 1 && Singleton <GV>.Instance.motion != 15) {
                if (Singleton <GV>.Instance.phase != 1 || Singleton <GV>.Instance.motion != 12) {
                    if (animName != "bee_") {
                        LeanTween.cancel (gameObject);
                        Singleton <GV>.Instance.DestroyCancelAnimCount++;
                        if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
                            LeanTween.dispatchEvent (1);
                        }
                    }
                }
            } else {
                if (Singleton <GV>.Instance.phase != 1 || Singleton <GV>.Instance.motion != 12) {
                    LeanTween.cancel (gameObject);
                    Singleton <GV>.Instance.DestroyCancelAnimCount++;
                    if (Singleton <GV>.Instance.DestroyCancelAnimCount >= Singleton <GV>.Instance.TotalDestroyCancelAnims) {
                        LeanTween.dispatchEvent (1);
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// Used only for phase 2 motion 200 sprites with the ants0_ or ants5_ prefix. The hit has
    /// already cancelled their tweens, so the sprite stays in place showing its hit image for 3 s
    /// before it is destroyed.
    /// </summary>
    IEnumerator DestroyThisObject ()
    {
        yield return new WaitForSeconds (3.0f);
        Destroy (gameObject);
    }
}
