/*
 * Plays a scripted tutorial as a coroutine: each stage sets the player's button flags, moves the
 * matching on-screen button graphic, spawns timed speech balloons, raises one zombie or walks the
 * player in and out of a house. demo returns the enumerator of a DemoGenerator, which builds a
 * DemoEnumerator bound to the same Playercontrol. Each MoveNext runs one stage and yields a
 * WaitForSeconds that sets the pause before the next. Stages share state through that
 * Playercontrol and the enumerator's fields, so later stages rely on earlier ones. The final stage
 * fades out, returns to the menu and clears demoMode.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class Playercontrol : MonoBehaviour
{
    /// <summary>
    /// The scripted tutorial that gameStart starts in demo mode.
    /// </summary>
    public virtual IEnumerator demo()
    {
        // Returns the generator's enumerator rather than the generator itself, so the caller gets
        // an IEnumerator it can step; each call starts a fresh run from the first stage.
        return new DemoGenerator(this).GetEnumerator();
    }

    internal sealed partial class DemoGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// Playercontrol handed to every enumerator this generator creates.
        /// </summary>
        internal Playercontrol self_;

        public DemoGenerator(Playercontrol self_)
        {
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            // A new enumerator per call keeps runs apart: each one starts at state 0 with its own
            // balloon reference and scratch fields.
            return new DemoEnumerator(self_);
        }

        [Serializable]
        internal sealed class DemoEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// Only the most recently spawned balloon; each spawn overwrites it, and its removal is
            /// handed to the destroyAfterTimer coroutine started beside it.
            /// </summary>
            internal Transform balloon;

            /// <summary>
            /// Fadein component read from self.fader in the fade-out stage.
            /// </summary>
            internal Fadein fadeScript;

            /// <summary>
            /// The Position and Scale fields are scratch copies. localPosition is a Vector3 struct,
            /// so it has to be copied, edited and assigned back.
            /// </summary>
            internal Vector3 rightDownPosition1;

            internal Vector3 rightUpPosition1;

            internal Vector3 leftDownPosition1;

            internal Vector3 rightDownPosition2;

            internal Vector3 leftUpPosition1;

            internal Vector3 rightUpPosition2;

            /// <summary>
            /// Scratch copy used to mirror the tutorial zombie by setting its x scale to -1.
            /// </summary>
            internal Vector3 zombieScale;

            internal Vector3 fireDownPosition1;

            internal Vector3 fireUpPosition1;

            internal Vector3 fireDownPosition2;

            internal Vector3 fireUpPosition2;

            internal Vector3 fireDownPosition3;

            internal Vector3 fireUpPosition3;

            internal Vector3 fireDownPosition4;

            internal Vector3 fireUpPosition4;

            internal Vector3 fireDownPosition5;

            internal Vector3 fireUpPosition5;

            internal Vector3 fireDownPosition6;

            internal Vector3 fireUpPosition6;

            internal Vector3 fireDownPosition7;

            internal Vector3 fireUpPosition7;

            internal Vector3 fireDownPosition8;

            internal Vector3 fireUpPosition8;

            internal Vector3 meleeDownPosition;

            internal Vector3 meleeUpPosition;

            internal Vector3 rightDownPosition3;

            internal Vector3 rightUpPosition3;

            /// <summary>
            /// facingLeftScale or facingRightScale is picked by the door's side in the house-entry
            /// stage; exitScale later forces x back to 1 whichever of them ran.
            /// </summary>
            internal Vector3 facingLeftScale;

            internal Vector3 facingRightScale;

            internal Vector3 exitScale;

            internal Vector3 rightDownPosition4;

            internal Vector3 rightUpPosition4;

            /// <summary>
            /// Playercontrol whose flags, transforms, sounds and prefabs every stage reads and
            /// writes.
            /// </summary>
            internal Playercontrol self;

            public DemoEnumerator(Playercontrol self_)
            {
                self = self_;
            }

            /// <summary>
            /// Each call runs the stage named by _state, then Yield stores the next state and
            /// returns true with a WaitForSeconds for the pause; returning false ends the
            /// coroutine. States run 0, 2, 3 through 24, then 46, then 25 through 45, so 46 sits
            /// between 24 and 25, and any unlisted state, including the final state 1, falls to
            /// default.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // Holds right for 4 s and then releases it; unlike later presses, this
                        // opening one does not move the button graphic.
                        self.rightButton = 1;
                        return Yield(2, new WaitForSeconds(4f));
                    case 2:
                        self.rightButton = 0;
                        return Yield(3, new WaitForSeconds(0.3f));
                    case 3:
                        balloon = null;
                        // Balloon placed at the camera's position offset by -16.5 on z; the 2.8 s
                        // timer given to destroyAfterTimer is shorter than the 3.2 s wait, so it
                        // runs out before the next balloon is spawned.
                        balloon = ((Transform)UnityEngine.Object.Instantiate(self.balloon1, self.cameraTransform.position + new Vector3(0, 0, -16.5f), Quaternion.identity));
                        self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 2.8f));
                        return Yield(4, new WaitForSeconds(3.2f));
                    case 4:
                        // Same pattern with a 3.5 s timer against a 3.8 s wait, keeping the 0.3 s
                        // gap seen above.
                        balloon = ((Transform)UnityEngine.Object.Instantiate(self.balloon2, self.cameraTransform.position + new Vector3(0, -0.1f, -16.5f), Quaternion.identity));
                        self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
                        return Yield(5, new WaitForSeconds(3.8f));
                    case 5:
                        self.rightButton = 1;
                        // Press: copy localPosition, set y to -0.07 and assign it back; the
                        // release stage restores y to -4.37. Only y changes, so the graphic's x
                        // and z are kept.
                        rightDownPosition1 = self.rightButtonGraphic.localPosition;
                        rightDownPosition1.y = -0.07f;
                        self.rightButtonGraphic.localPosition = rightDownPosition1;
                        return Yield(6, new WaitForSeconds(0.7f));
                    case 6:
                        // Swaps sides in one stage: right is released to y -4.37 and left pressed
                        // to y -0.07, held for 1 s before the next stage swaps them back.
                        self.rightButton = 0;
                        self.leftButton = 1;
                        rightUpPosition1 = self.rightButtonGraphic.localPosition;
                        rightUpPosition1.y = -4.37f;
                        self.rightButtonGraphic.localPosition = rightUpPosition1;
                        leftDownPosition1 = self.leftButtonGraphic.localPosition;
                        leftDownPosition1.y = -0.07f;
                        self.leftButtonGraphic.localPosition = leftDownPosition1;
                        return Yield(7, new WaitForSeconds(1f));
                    case 7:
                        self.rightButton = 1;
                        self.leftButton = 0;
                        rightDownPosition2 = self.rightButtonGraphic.localPosition;
                        rightDownPosition2.y = -0.07f;
                        self.rightButtonGraphic.localPosition = rightDownPosition2;
                        leftUpPosition1 = self.leftButtonGraphic.localPosition;
                        leftUpPosition1.y = -4.37f;
                        self.leftButtonGraphic.localPosition = leftUpPosition1;
                        return Yield(8, new WaitForSeconds(0.8f));
                    case 8:
                        // Right released after 0.8 s, ending a right, left, right sequence before
                        // the next balloon.
                        self.rightButton = 0;
                        rightUpPosition2 = self.rightButtonGraphic.localPosition;
                        rightUpPosition2.y = -4.37f;
                        self.rightButtonGraphic.localPosition = rightUpPosition2;
                        return Yield(9, new WaitForSeconds(0.6f));
                    case 9:
                        // Balloon choice follows controlScheme: 1 uses balloon3, 2 uses balloon9
                        // at a different offset; any other value spawns nothing, leaves balloon
                        // pointing at the previous one, and still waits 3.5 s.
                        if (self.controlScheme == 1)
                        {
                            balloon = ((Transform)UnityEngine.Object.Instantiate(self.balloon3, self.cameraTransform.position + new Vector3(0, -0.5f, -16.5f), Quaternion.identity));
                            self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
                        }
                        else if (self.controlScheme == 2)
                        {
                            balloon = ((Transform)UnityEngine.Object.Instantiate(self.balloon9, self.cameraTransform.position + new Vector3(-0.5f, -0.4f, -16.5f), Quaternion.identity));
                            self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
                        }
                        return Yield(10, new WaitForSeconds(3.5f));
                    case 10:
                        // Raises zombie slot 0 as the tutorial target: enabled, placed 2.5 left of
                        // the player with -0.015 on y and 0.17 on z, mirrored to x scale -1,
                        // started on "emerge", flagged underground and tagged before
                        // assignZombieValues fills in the rest.
                        self.zombieScripts[0].enabled = true;
                        self.zombiePen[0].position = self.myTransform.position + new Vector3(-2.5f, -0.015f, 0.17f);
                        zombieScale = self.zombiePen[0].localScale;
                        zombieScale.x = -1;
                        self.zombiePen[0].localScale = zombieScale;
                        self.zombieAnims[0].Play("emerge");
                        self.zombieScripts[0].underground = true;
                        self.zombieObjects[0].tag = "Zombie";
                        self.assignZombieValues(0);
                        // Dirt sits 0.07 further on z than the zombie, so with the zombie at
                        // player z plus 0.17 the dirt lands at player z plus 0.24.
                        self.dirtList[0].position = self.zombiePen[0].position + new Vector3(0, 0, 0.07f);
                        self.dirtAnimList[0].Play();
                        self.StartCoroutine_Auto(self.hideDirt(0));
                        // Pitch is drawn between 0.9 and 1.2 each time, so repeated emerge sounds
                        // differ.
                        self.emergeSound.pitch = UnityEngine.Random.Range(0.9f, 1.2f);
                        self.emergeSound.Play();
                        // The zombie list is refreshed only after slot 0 is fully set up.
                        self.updateZombieList();
                        return Yield(11, new WaitForSeconds(1f));
                    case 11:
                        // Fire burst: eight press and release pairs, each half lasting 0.11 s,
                        // with the red graphic at y 0 while pressed and -4 while released; the
                        // fifteen 0.11 s waits add up to 1.65 s before the final 0.6 s pause.
                        self.fireButton = 1;
                        fireDownPosition1 = self.redButtonGraphic.localPosition;
                        fireDownPosition1.y = 0;
                        self.redButtonGraphic.localPosition = fireDownPosition1;
                        return Yield(12, new WaitForSeconds(0.11f));
                    case 12:
                        self.fireButton = 0;
                        fireUpPosition1 = self.redButtonGraphic.localPosition;
                        fireUpPosition1.y = -4;
                        self.redButtonGraphic.localPosition = fireUpPosition1;
                        return Yield(13, new WaitForSeconds(0.11f));
                    case 13:
                        self.fireButton = 1;
                        fireDownPosition2 = self.redButtonGraphic.localPosition;
                        fireDownPosition2.y = 0;
                        self.redButtonGraphic.localPosition = fireDownPosition2;
                        return Yield(14, new WaitForSeconds(0.11f));
                    case 14:
                        self.fireButton = 0;
                        fireUpPosition2 = self.redButtonGraphic.localPosition;
                        fireUpPosition2.y = -4;
                        self.redButtonGraphic.localPosition = fireUpPosition2;
                        return Yield(15, new WaitForSeconds(0.11f));
                    case 15:
                        self.fireButton = 1;
                        fireDownPosition3 = self.redButtonGraphic.localPosition;
                        fireDownPosition3.y = 0;
                        self.redButtonGraphic.localPosition = fireDownPosition3;
                        return Yield(16, new WaitForSeconds(0.11f));
                    case 16:
                        self.fireButton = 0;
                        fireUpPosition3 = self.redButtonGraphic.localPosition;
                        fireUpPosition3.y = -4;
                        self.redButtonGraphic.localPosition = fireUpPosition3;
                        return Yield(17, new WaitForSeconds(0.11f));
                    case 17:
                        self.fireButton = 1;
                        fireDownPosition4 = self.redButtonGraphic.localPosition;
                        fireDownPosition4.y = 0;
                        self.redButtonGraphic.localPosition = fireDownPosition4;
                        return Yield(18, new WaitForSeconds(0.11f));
                    case 18:
                        self.fireButton = 0;
                        fireUpPosition4 = self.redButtonGraphic.localPosition;
                        fireUpPosition4.y = -4;
                        self.redButtonGraphic.localPosition = fireUpPosition4;
                        return Yield(19, new WaitForSeconds(0.11f));
                    case 19:
                        self.fireButton = 1;
                        fireDownPosition5 = self.redButtonGraphic.localPosition;
                        fireDownPosition5.y = 0;
                        self.redButtonGraphic.localPosition = fireDownPosition5;
                        return Yield(20, new WaitForSeconds(0.11f));
                    case 20:
                        self.fireButton = 0;
                        fireUpPosition5 = self.redButtonGraphic.localPosition;
                        fireUpPosition5.y = -4;
                        self.redButtonGraphic.localPosition = fireUpPosition5;
                        return Yield(21, new WaitForSeconds(0.11f));
                    case 21:
                        self.fireButton = 1;
                        fireDownPosition6 = self.redButtonGraphic.localPosition;
                        fireDownPosition6.y = 0;
                        self.redButtonGraphic.localPosition = fireDownPosition6;
                        return Yield(22, new WaitForSeconds(0.11f));
                    case 22:
                        self.fireButton = 0;
                        fireUpPosition6 = self.redButtonGraphic.localPosition;
                        fireUpPosition6.y = -4;
                        self.redButtonGraphic.localPosition = fireUpPosition6;
                        return Yield(23, new WaitForSeconds(0.11f));
                    case 23:
                        self.fireButton = 1;
                        fireDownPosition7 = self.redButtonGraphic.localPosition;
                        fireDownPosition7.y = 0;
                        self.redButtonGraphic.localPosition = fireDownPosition7;
                        return Yield(24, new WaitForSeconds(0.11f));
                    case 24:
                        self.fireButton = 0;
                        fireUpPosition7 = self.redButtonGraphic.localPosition;
                        fireUpPosition7.y = -4;
                        self.redButtonGraphic.localPosition = fireUpPosition7;
                        // Moves to state 46 rather than 25; 46 is the eighth press and then hands
                        // on to 25, so renumbering either one breaks the chain.
                        return Yield(46, new WaitForSeconds(0.11f));
                    case 46:
                        self.fireButton = 1;
                        fireDownPosition8 = self.redButtonGraphic.localPosition;
                        fireDownPosition8.y = 0;
                        self.redButtonGraphic.localPosition = fireDownPosition8;
                        return Yield(25, new WaitForSeconds(0.11f));
                    case 25:
                        self.fireButton = 0;
                        fireUpPosition8 = self.redButtonGraphic.localPosition;
                        fireUpPosition8.y = -4;
                        self.redButtonGraphic.localPosition = fireUpPosition8;
                        // A longer 0.6 s pause after the last release comes before the next
                        // balloon.
                        return Yield(26, new WaitForSeconds(0.6f));
                    case 26:
                        // Same controlScheme rule as before with balloon10 and balloon11; the 3 s
                        // timer is shorter than the 3.2 s wait, and any other scheme spawns
                        // nothing.
                        if (self.controlScheme == 1)
                        {
                            balloon = ((Transform)UnityEngine.Object.Instantiate(self.balloon10, self.cameraTransform.position + new Vector3(0, 0, -16.5f), Quaternion.identity));
                            self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3f));
                        }
                        else if (self.controlScheme == 2)
                        {
                            balloon = ((Transform)UnityEngine.Object.Instantiate(self.balloon11, self.cameraTransform.position + new Vector3(0.45f, -0.4f, -16.5f), Quaternion.identity));
                            self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3f));
                        }
                        return Yield(27, new WaitForSeconds(3.2f));
                    case 27:
                        // Melee held for 0.75 s with the green graphic at y 0, then released to y
                        // -3, followed by another 0.75 s pause.
                        self.meleeButton = 1;
                        meleeDownPosition = self.greenButtonGraphic.localPosition;
                        meleeDownPosition.y = 0;
                        self.greenButtonGraphic.localPosition = meleeDownPosition;
                        return Yield(28, new WaitForSeconds(0.75f));
                    case 28:
                        self.meleeButton = 0;
                        meleeUpPosition = self.greenButtonGraphic.localPosition;
                        meleeUpPosition.y = -3;
                        self.greenButtonGraphic.localPosition = meleeUpPosition;
                        return Yield(29, new WaitForSeconds(0.75f));
                    case 29:
                        // Right held for 2.1 s, far longer than the earlier taps, then released
                        // with a 0.5 s pause.
                        self.rightButton = 1;
                        rightDownPosition3 = self.rightButtonGraphic.localPosition;
                        rightDownPosition3.y = -0.07f;
                        self.rightButtonGraphic.localPosition = rightDownPosition3;
                        return Yield(30, new WaitForSeconds(2.1f));
                    case 30:
                        self.rightButton = 0;
                        rightUpPosition3 = self.rightButtonGraphic.localPosition;
                        rightUpPosition3.y = -4.37f;
                        self.rightButtonGraphic.localPosition = rightUpPosition3;
                        return Yield(31, new WaitForSeconds(0.5f));
                    case 31:
                        balloon = ((Transform)UnityEngine.Object.Instantiate(self.balloon4, self.cameraTransform.position + new Vector3(0, 0, -16.5f), Quaternion.identity));
                        self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
                        return Yield(32, new WaitForSeconds(3.9f));
                    case 32:
                        // The door transform and its animation are looked up by name and tag and
                        // kept on self; the exit stage reuses self.door and self.doorAnim, so it
                        // relies on this stage having run first. Setting normalizedTime to 0
                        // before Play rewinds the door clip to its first frame even if it has
                        // played before.
                        self.door = GameObject.Find("DoorMarker").transform;
                        self.doorAnim = GameObject.FindWithTag("House").animation;
                        self.doorAnim["door"].normalizedTime = 0;
                        self.doorAnim.Play("door");
                        self.indoors = true;
                        self.door1Sound.Play();
                        // indoors is set and houseTimer zeroed before the enter clip, chosen by
                        // appending animset to "enter", starts.
                        self.houseTimer = 0;
                        self.myAnimation.Play("enter" + self.animset);
                        // Facing follows the door's side: with the door at x 3 and the player at x
                        // 1, x scale becomes -1; with the door at or left of the player's x, it
                        // becomes 1.
                        if (self.door.position.x > self.myTransform.position.x)
                        {
                            facingLeftScale = self.myTransform.localScale;
                            facingLeftScale.x = -1;
                            self.myTransform.localScale = facingLeftScale;
                        }
                        else
                        {
                            facingRightScale = self.myTransform.localScale;
                            facingRightScale.x = 1;
                            self.myTransform.localScale = facingRightScale;
                        }
                        return Yield(33, new WaitForSeconds(3.5f));
                    case 33:
                        balloon = ((Transform)UnityEngine.Object.Instantiate(self.balloon5, self.cameraTransform.position + new Vector3(-0.2f, 0.4f, -16.5f), Quaternion.identity));
                        self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
                        return Yield(34, new WaitForSeconds(3.9f));
                    case 34:
                        // Leaving reverses entry: indoors is cleared, the door clip rewound and
                        // replayed, the renderer re-enabled and x scale forced to 1 whichever side
                        // the player faced going in.
                        self.indoors = false;
                        self.doorAnim["door"].normalizedTime = 0;
                        self.doorAnim.Play("door");
                        self.door1Sound.Play();
                        self.myRenderer.enabled = true;
                        exitScale = self.myTransform.localScale;
                        exitScale.x = 1;
                        self.myTransform.localScale = exitScale;
                        // enterAnim is enabled and rewound to 0 so the enter clip plays from its
                        // start; right is pressed in the same stage and held for 1 s.
                        self.enterAnim.enabled = true;
                        self.enterAnim.normalizedTime = 0;
                        self.myAnimation.Play("enter" + self.animset);
                        self.rightButton = 1;
                        rightDownPosition4 = self.rightButtonGraphic.localPosition;
                        rightDownPosition4.y = -0.07f;
                        self.rightButtonGraphic.localPosition = rightDownPosition4;
                        return Yield(35, new WaitForSeconds(1f));
                    case 35:
                        self.rightButton = 0;
                        rightUpPosition4 = self.rightButtonGraphic.localPosition;
                        rightUpPosition4.y = -4.37f;
                        self.rightButtonGraphic.localPosition = rightUpPosition4;
                        return Yield(36, new WaitForSeconds(0.4f));
                    case 36:
                        balloon = ((Transform)UnityEngine.Object.Instantiate(self.balloon6, self.cameraTransform.position + new Vector3(0.2f, 0.4f, -16.5f), Quaternion.identity));
                        self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
                        return Yield(37, new WaitForSeconds(3.9f));
                    case 37:
                        // The swap to weapon 2 gets a 1.1 s wait before the first shot.
                        self.weaponSwap(2);
                        return Yield(38, new WaitForSeconds(1.1f));
                    case 38:
                        // Two 0.1 s fire taps 1 s apart; these set only fireButton and leave the
                        // red button graphic where it is.
                        self.fireButton = 1;
                        return Yield(39, new WaitForSeconds(0.1f));
                    case 39:
                        self.fireButton = 0;
                        return Yield(40, new WaitForSeconds(1f));
                    case 40:
                        self.fireButton = 1;
                        return Yield(41, new WaitForSeconds(0.1f));
                    case 41:
                        self.fireButton = 0;
                        return Yield(42, new WaitForSeconds(1.4f));
                    case 42:
                        // Right is pressed here and stays held through the balloon and fade
                        // stages, 1 + 2.7 + 1.2 = 4.9 s, until the final stage releases it.
                        self.rightButton = 1;
                        return Yield(43, new WaitForSeconds(1f));
                    case 43:
                        balloon = ((Transform)UnityEngine.Object.Instantiate(self.balloon7, self.cameraTransform.position + new Vector3(0, 0, -16.5f), Quaternion.identity));
                        self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
                        return Yield(44, new WaitForSeconds(2.7f));
                    case 44:
                        // Activates the fader object, then sets fadeType to "out" on its Fadein
                        // component; the 1.2 s wait comes before the return to the menu.
                        self.fader.active = true;
                        fadeScript = ((Fadein)self.fader.GetComponent(typeof(Fadein)));
                        fadeScript.fadeType = "out";
                        return Yield(45, new WaitForSeconds(1.2f));
                    case 45:
                        self.rightButton = 0;
                        // Releases right, stops this object's audio, returns to the menu and
                        // clears demoMode, in that order.
                        self.audio.Stop();
                        self.returnToMenu();
                        self.demoMode = false;
                        // YieldDefault(1) moves to state 1 with a default current value; returning
                        // false ends the coroutine here, and any later MoveNext lands in default
                        // and also returns false.
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }
}
