/*
 * Drives one traffic car forward along its local z axis and has it dodge cars ahead by changing
 * lanes. TrafficAI triggers report hits through TrafficAheadFnc, which sets the Front, Left and
 * Right flags. Once Front is set, Update moves the car 3.75 units sideways toward a free side, or
 * slows it to 5 when no side is free, then clears the flags. Nothing moves while
 * GameControllerScript.Check_Count_Down is true.
 */
using UnityEngine;


using System;

public class TrafficControlScript : MonoBehaviour 
{
    private Vector3 target;

    /// <summary>
    /// Front records a car ahead. Left and Right record a car on that side and are set only while
    /// Front is already true.
    /// </summary>
    public bool Front,Left,Right;

    public float speed;


    public float maxX = 8.53f;

    public float minX = -9.8f;

    //	Use this for initialization
    void Start()
    {
        // Start replaces any inspector value of speed with 25.
        speed = 25f;

        Front = false;

        Left  = false;

        Right = false;
    }

    // Update is called once per frame
    void Update () 
    {
        if (!GameControllerScript.Check_Count_Down)
        {
            transform.Translate(Vector3.forward * speed * Time.deltaTime);

            Vector3 pos = transform.position;

            // Clamping every frame keeps x within minX..maxX, so a sideways move past a bound is
            // pulled back on the next frame.
            pos.x = Mathf.Clamp(pos.x, minX, maxX);

            transform.position = pos;


            if (Front == true)
            {
                // Exact comparison works because the clamp sets x to exactly maxX or minX.
                if (transform.position.x == maxX)
                {
                    // At the maxX edge the only move is toward smaller x, so a set Left means
                    // slowing down instead.
                    if (Left == true)
                    {
                        speed = 5f;

                        Front = false;

                        Left = false;
                    }
                    else
                    {
                        Vector3 pos2 = transform.position;

                        // Mathf.Lerp clamps t to 1, so t 100 returns the end value and the car
                        // jumps the full 3.75 units in one frame, e.g. x 8.53 becomes 4.78.
                        pos2.x = Mathf.Lerp(pos2.x, pos2.x - 3.75f, 100f);

                        transform.position = pos2;

                        Front = false;

                        Left = false;

                        Right = false;
                    }
                }
                else if (transform.position.x == minX)
                {
                    // Mirror of the maxX case: at minX the car can move only toward larger x.
                    if (Right == true)
                    {
                        speed = 5f;

                        Front = false;

                        Right = false;
                    }
                    else
                    {
                        Vector3 pos3 = transform.position;

                        pos3.x = Mathf.Lerp(pos3.x, pos3.x + 3.75f, 100f);

                        transform.position = pos3;

                        Front = false;

                        Left = false;

                        Right = false;
                    }
                }
                else
                {
                    // The int Range(0, 2) returns 0 or 1. With 0 the car goes toward smaller x
                    // unless Left is set, then toward larger x. With 1 it goes toward larger x
                    // unless Right is set, then toward smaller x. With both set, either value
                    // slows the car.
                    int rand = UnityEngine.Random.Range(0, 2);

                    if (rand == 0)
                    {
                        if (Left == true)
                        {
                            if (Right == true)
                            {
                                speed = 5f;

                                Front = false;

                                Right = false;

                                Left = false;
                            }
                            else
                            {
                                Vector3 pos3 = transform.position;

                                pos3.x = Mathf.Lerp(pos3.x, pos3.x + 3.75f, 100f);

                                transform.position = pos3;

                                Front = false;

                                Left = false;

                                Right = false;
                            }
                        }
                        else
                        {
                            Vector3 pos3 = transform.position;

                            pos3.x = Mathf.Lerp(pos3.x, pos3.x - 3.75f, 100f);

                            transform.position = pos3;

                            Front = false;

                            Left = false;

                            Right = false;
                        }
                    }
                    // rand is unchanged by the block above, so only one of the two blocks runs per
                    // frame.
                    if (rand == 1)
                    {
                        if (Right == true)
                        {
                            if (Left == true)
                            {
                                speed = 5f;

                                Front = false;

                                Right = false;

                                Left = false;
                            }
                            else
                            {
                                Vector3 pos3 = transform.position;

                                pos3.x = Mathf.Lerp(pos3.x, pos3.x - 3.75f, 100f);

                                transform.position = pos3;

                                Front = false;

                                Left = false;

                                Right = false;
                            }
                        }
                        else
                        {
                            Vector3 pos4 = transform.position;

                            pos4.x = Mathf.Lerp(pos4.x, pos4.x + 3.75f, 100f);

                            transform.position = pos4;

                            Front = false;

                            Left = false;

                            Right = false;
                        }

                    }
                }
            }

        }
    }
    /// <summary>
    /// Each call sets at most one flag. A side trigger that arrives before the front trigger is
    /// ignored, so a car alongside counts only after a car ahead has been seen. Flags stay set
    /// until Update acts on them.
    /// </summary>
    public void TrafficAheadFnc(string triggerName)
    {
        if (Front == false && triggerName == "FrontTrigger")
        {
            Front = true;
        }
        if (Left == false && triggerName == "LeftTrigger" && Front == true)
        {
            Left = true;
        }
        if (Right == false && triggerName == "RightTrigger" && Front == true)
        {
            Right = true;
        }
    }
}
