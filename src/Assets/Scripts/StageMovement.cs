/*
 * Moves this object one stop at a time along a fixed route of flag and island markers on a
 * stage-select map, and loads a level when Space is pressed at a flag. Start caches each marker's
 * local position and places the object at the marker that matches the static saveStage, so coming
 * back to this scene resumes at the last chosen flag. Update reads W (next stop) or S (previous
 * stop) only while the object sits exactly on a marker, stores the target in select, then glides
 * toward it with MoveTowards each frame. Arriving at a flag shows EnterText and arms the Space
 * key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class StageMovement : MonoBehaviour {
    /// <summary>
    /// Static, so it survives scene loads. Update writes the chosen flag number (1-9) just before
    /// loading a level and resets it to 0 on every frame spent off a flag; Start reads it to pick
    /// the spawn marker.
    /// </summary>
    public static int saveStage = 0;
    public GameObject EnterText;
    public GameObject zero;
    public GameObject flag01;
    public GameObject flag02;
    public GameObject flag03;
    public GameObject island01;
    public GameObject flag04;
    public GameObject flag05;
    public GameObject flag06;
    public GameObject island02;
    public GameObject flag07;
    public GameObject flag08;
    public GameObject flag09;
    public GameObject island03;
    /// <summary>
    /// Set when a W or S step starts and never cleared; after arrival MoveTowards keeps returning
    /// the target, so the object simply stays put.
    /// </summary>
    private bool move = false;
    /// <summary>
    /// Route index of the current target: 0 = zero, 1-3 = flag01-03, 4 = island01, 5-7 = flag04-06,
    /// 8 = island02, 9-11 = flag07-09, 12 = island03.
    /// </summary>
    private int select;
    private Vector3 f0Pos;
    private Vector3 f1Pos;
    private Vector3 f2Pos;
    private Vector3 f3Pos;
    private Vector3 f4Pos;
    private Vector3 f5Pos;
    private Vector3 f6Pos;
    private Vector3 f7Pos;
    private Vector3 f8Pos;
    private Vector3 f9Pos;
    private Vector3 i1Pos;
    private Vector3 i2Pos;
    private Vector3 i3Pos;
    private Vector3 cameraPos;
    /// <summary>
    /// Units per second; with speed 6 at 60 frames per second, each frame moves 0.1 units.
    /// </summary>
    public float speed = 6;
    /// <summary>
    /// Height forced onto every flag and island position; the zero marker keeps its own y.
    /// </summary>
    private float playerhigh = 1.5f;
    /// <summary>
    /// Prefabs spawned at this object's position right before the matching level loads: play1Audio
    /// goes with flag01, play2Audio with flag02, and so on.
    /// </summary>
    public GameObject play1Audio;
    public GameObject play2Audio;
    public GameObject play3Audio;
    public GameObject play4Audio;
    public GameObject play5Audio;
    public GameObject play6Audio;
    public GameObject play7Audio;
    public GameObject play8Audio;
    public GameObject play9Audio;
    void Start () {
        move = false;
        // Update compares the live position with these cached values, so marker positions are read
        // only once here; moving a marker later does not change the route.
        f0Pos = zero.transform.localPosition;
        f1Pos = flag01.transform.localPosition;
        f1Pos.y = playerhigh;
        f2Pos = flag02.transform.localPosition;
        f2Pos.y = playerhigh;
        f3Pos = flag03.transform.localPosition;
        f3Pos.y = playerhigh;
        f4Pos = flag04.transform.localPosition;
        f4Pos.y = playerhigh;
        f5Pos = flag05.transform.localPosition;
        f5Pos.y = playerhigh;
        f6Pos = flag06.transform.localPosition;
        f6Pos.y = playerhigh;
        f7Pos = flag07.transform.localPosition;
        f7Pos.y = playerhigh;
        f8Pos = flag08.transform.localPosition;
        f8Pos.y = playerhigh;
        f9Pos = flag09.transform.localPosition;
        f9Pos.y = playerhigh;
        i1Pos = island01.transform.localPosition;
        i1Pos.y = playerhigh;
        i2Pos = island02.transform.localPosition;
        i2Pos.y = playerhigh;
        i3Pos = island03.transform.localPosition;
        i3Pos.y = playerhigh;
        // Any saveStage outside 1-9, including the initial 0, spawns at the zero marker; islands
        // are never spawn points because saveStage only ever holds flag numbers.
        switch (saveStage) {
            default:
                transform.localPosition = f0Pos;
                break;
            case 1:
                transform.localPosition = f1Pos;
                break;
            case 2:
                transform.localPosition = f2Pos;
                break;
            case 3:
                transform.localPosition = f3Pos;
                break;
            case 4:
                transform.localPosition = f4Pos;
                break;
            case 5:
                transform.localPosition = f5Pos;
                break;
            case 6:
                transform.localPosition = f6Pos;
                break;
            case 7:
                transform.localPosition = f7Pos;
                break;
            case 8:
                transform.localPosition = f8Pos;
                break;
            case 9:
                transform.localPosition = f9Pos;
                break;
        }
    }
    void Update () {
        // Largest step allowed this frame, so travel speed does not depend on frame rate.
        float distCanMove = speed * Time.deltaTime;
        // Each branch maps the current marker to the next route index; for example, sitting on
        // island01 gives select 5, heading for flag04. Pressing W while travelling matches no
        // marker and is ignored, and island03 has no next stop.
        if (Input.GetKeyDown(KeyCode.W)) {
            if (transform.localPosition == f0Pos) {
                move = true;
                select = 1;
            } else if (transform.localPosition == f1Pos) {
                move = true;
                select = 2;
            } else if (transform.localPosition == f2Pos) {
                move = true;
                select = 3;
            } else if (transform.localPosition == f3Pos) {
                move = true;
                select = 4;
            } else if (transform.localPosition == i1Pos) {
                move = true;
                select = 5;
            } else if (transform.localPosition == f4Pos) {
                move = true;
                select = 6;

            } else if (transform.localPosition == f5Pos) {
                move = true;
                select = 7;

            } else if (transform.localPosition == f6Pos) {
                move = true;
                select = 8;

            } else if (transform.localPosition == i2Pos) {
                move = true;
                select = 9;

            } else if (transform.localPosition == f7Pos) {
                move = true;
                select = 10;

            } else if (transform.localPosition == f8Pos) {
                move = true;
                select = 11;

            } else if (transform.localPosition == f9Pos) {
                move = true;
                select = 12;

            } else { }
        }
        // Mirror of the W table, one step back: the target index is the current stop's index minus
        // one, so on flag04 (index 5) S gives 4, island01. The zero marker has no previous stop.
        // If W and S are pressed in the same frame, the position has not changed yet, so S
        // overwrites select and wins.
        if (Input.GetKeyDown(KeyCode.S)) {
            if (transform.localPosition == f1Pos) {
                move = true;
                select = 0;
            } else if (transform.localPosition == f2Pos) {
                move = true;
                select = 1;
            } else if (transform.localPosition == f3Pos) {
                move = true;
                select = 2;
            } else if (transform.localPosition == i1Pos) {
                move = true;
                select = 3;
            } else if (transform.localPosition == f4Pos) {
                move = true;
                select = 4;
            } else if (transform.localPosition == f5Pos) {
                move = true;
                select = 5;
            } else if (transform.localPosition == f6Pos) {
                move = true;
                select = 6;
            } else if (transform.localPosition == i2Pos) {
                move = true;
                select = 7;
            } else if (transform.localPosition == f7Pos) {
                move = true;
                select = 8;
            } else if (transform.localPosition == f8Pos) {
                move = true;
                select = 9;
            } else if (transform.localPosition == f9Pos) {
                move = true;
                select = 10;
            } else if (transform.localPosition == i3Pos) {
                move = true;
                select = 11;
            } else { }

        }
        // MoveTowards never overshoots and lands exactly on the target, which is what lets the
        // equality checks recognise arrival.
        if (move) {
            switch (select) {
                case 0:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, f0Pos, distCanMove);
                    break;
                case 1:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, f1Pos, distCanMove);
                    break;
                case 2:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, f2Pos, distCanMove);
                    break;
                case 3:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, f3Pos, distCanMove);
                    break;
                case 4:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, i1Pos, distCanMove);
                    break;
                case 5:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, f4Pos, distCanMove);
                    break;
                case 6:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, f5Pos, distCanMove);
                    break;
                case 7:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, f6Pos, distCanMove);
                    break;
                case 8:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, i2Pos, distCanMove);
                    break;
                case 9:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, f7Pos, distCanMove);
                    break;
                case 10:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, f8Pos, distCanMove);
                    break;
                case 11:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, f9Pos, distCanMove);
                    break;
                case 12:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, i3Pos, distCanMove);
                    break;
                default:
                    break;
            }
        }
        // Only exact arrival on a flag counts. While gliding between markers, or while on zero or
        // an island, the final else hides the prompt.
        cameraPos = transform.localPosition;
        // Flags 1-3 load play0, flags 4-6 load play1 and flags 7-9 load play2. Each branch records
        // its flag number in saveStage before loading, so Start can respawn the object here.
        if (cameraPos == f1Pos) {
            EnterText.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Space)) {
                saveStage = 1;
                Instantiate(play1Audio, transform.position, transform.rotation);
                SceneManager.LoadScene("Scenes/play0");
            }
        } else if (cameraPos == f2Pos) {
            EnterText.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Space)) {
                saveStage = 2;
                Instantiate(play2Audio, transform.position, transform.rotation);
                SceneManager.LoadScene("Scenes/play0");
            }
        } else if (cameraPos == f3Pos) {
            EnterText.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Space)) {
                Instantiate(play3Audio, transform.position, transform.rotation);
                saveStage = 3;
                SceneManager.LoadScene("Scenes/play0");
            }
        } else if (cameraPos == f4Pos) {
            EnterText.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Space)) {
                saveStage = 4;
                Instantiate(play4Audio, transform.position, transform.rotation);
                SceneManager.LoadScene("Scenes/play1");
            }
        } else if (cameraPos == f5Pos) {
            EnterText.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Space)) {
                saveStage = 5;
                Instantiate(play5Audio, transform.position, transform.rotation);
                SceneManager.LoadScene("Scenes/play1");
            }
        } else if (cameraPos == f6Pos) {
            EnterText.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Space)) {
                saveStage = 6;
                Instantiate(play6Audio, transform.position, transform.rotation);
                SceneManager.LoadScene("Scenes/play1");
            }
        } else if (cameraPos == f7Pos) {
            EnterText.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Space)) {
                saveStage = 7;
                Instantiate(play7Audio, transform.position, transform.rotation);
                SceneManager.LoadScene("Scenes/play2");
            }
        } else if (cameraPos == f8Pos) {
            EnterText.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Space)) {
                saveStage = 8;
                Instantiate(play8Audio, transform.position, transform.rotation);
                SceneManager.LoadScene("Scenes/play2");
            }
        } else if (cameraPos == f9Pos) {
            EnterText.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Space)) {
                saveStage = 9;
                Instantiate(play9Audio, transform.position, transform.rotation);
                SceneManager.LoadScene("Scenes/play2");
            }
        } else {
            // Runs on every frame spent away from a flag, so saveStage keeps a nonzero value only
            // while the object stands on a flag or through the load that flag triggers.
            saveStage = 0;
            EnterText.SetActive(false);
        }

    }
}
