/*
 * Drives a networked car by integrating a scalar speed that moves the object along its forward
 * axis. Only the owning client reads the E, R, W, S, Shift, A and D keys. Every instance applies
 * airborne speed decay and the fall respawn. Ground contact comes from the collision and trigger
 * callbacks and gates acceleration, braking and steering. Rates are scaled by steps, so they hold
 * per 0.02 s at any frame rate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Networking;

public class PlayerMovement : NetworkBehaviour
{
    public Rigidbody Body;
    public float speed;
    public Camera PlayerCamera;
    public Text speedmeter;
    public bool isOnGround;
    public int model;





    // Start is called before the first frame update
    void Start()
    {
        GetComponentInChildren<Camera>().enabled = isLocalPlayer;
        // This sets the global gravity for every rigidbody in the scene, and each instance's Start
        // assigns it again.
        Physics.gravity = new Vector3(0f, -20.0f, 0f);
        StartCoroutine(Waitf());

        speed = 0;
        // The integer overload of Random.Range excludes the upper bound, so x and z land in -10..9
        // at height 30.
        transform.position = new Vector3(Random.Range(-10, 10), 30f, Random.Range(-10, 10));
        Body.velocity = new Vector3(0f, 0f, 0f);
        // Keeps only the yaw so the car starts level.
        transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y, 0f);
    }
    public IEnumerator Waitf()
    {
        yield return new WaitForSeconds(5f);
    }


    private void Awake()
    {
        if (!isLocalPlayer)
        {
            PlayerCamera.enabled = false;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // the steps below are per 0.02 s
        float steps = Time.deltaTime / 0.02f;

        if (isLocalPlayer && Input.GetKeyDown(KeyCode.E))
        {
            if (model == 1)
            {
                model = 0;
            }
            else
            {
                model = 1;
            }

        }


        // Airborne speed decays toward zero by 0.15 per step; at 60 fps steps is about 0.833, so
        // the drop is about 0.125 per frame.
        if (isOnGround == false)
        {
            if (speed >= 0)
            {
                speed -= 0.15f * steps;
            }
            else if (speed <= 0)
            {
                speed += 0.15f * steps;
            }
        }

        if (isLocalPlayer && Input.GetKeyDown(KeyCode.R))
        {
            transform.position = new Vector3(transform.position.x, this.transform.position.y + 20f, this.transform.position.z);
            Body.velocity = new Vector3(0f, 0f, 0f);
            transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y, 0f);
        }


        // Game Over
        if (transform.position.y < -40f)
        {
            speed = 0;
            // Falling below -40 respawns the car at height 40 with zero speed and velocity.
            transform.position = new Vector3(Random.Range(-10, 10), 40f, Random.Range(-10, 10));
            Body.velocity = new Vector3(0f, 0f, 0f);
            transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y, 0f);
        }

        // no local no functions
        if (!isLocalPlayer)
        {
            // Forward movement and all driving input below run only on the owning client.
            return;
        }

        // Speed is in units per second, so speed 10 over a 0.02 s frame moves 0.2 units.
        this.transform.position += transform.forward * Time.deltaTime * speed;
        // Control
        if (isOnGround)
        {


            // Pressing S and W together falls through to coasting.
            if (Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.W))
            {
                if (speed == 0)
                {
                    // Jumping off exactly zero keeps the next frame in the decrement branch; the
                    // -10 limit is checked before subtracting, so speed can pass it by one step.
                    speed = -0.1f;
                }
                else if (speed > -10f)
                {
                    speed -= 0.05f * steps;
                }
            }
            else if (Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.S))
            {
                if (speed == 0)
                {
                    // Forward speed is limited near 50, checked before adding.
                    speed = 0.1f;
                }
                else if (speed < 50f)
                {
                    speed += 0.05f * steps;
                }
            }
            else if (speed >= 0)
            {
                speed -= 0.03f * steps;
            }
            else if (speed <= 0)
            {
                speed += 0.03f * steps;
            }

            // Shift brakes by 0.2 per step and snaps to zero once speed is within ±0.5.
            if (Input.GetKey(KeyCode.LeftShift))
            {
                if (speed >= 0.5f)
                {
                    speed -= 0.2f * steps;
                }
                else if (speed <= -0.5f)
                {
                    speed += 0.2f * steps;
                }
                else
                {
                    speed = 0;
                }
            }



            if (Input.GetKey(KeyCode.A))
            {
                // 감속에 따른 회전반경 감소
                if (speed < 20)
                {
                    // The turn rate is speed/10 degrees per step, so speed 10 gives 1 degree, or
                    // 50 degrees per second; a negative speed turns the opposite way.
                    transform.Rotate(0f, -speed / 10f * steps, 0f, Space.World);
                }
                else
                {
                    // At speed 20 and above, turning is capped at 2 degrees per step.
                    transform.Rotate(0f, -2f * steps, 0f, Space.World);
                }
            }
            if (Input.GetKey(KeyCode.D))
            {
                // 감속에 따른 회전반경 감소
                if (speed < 20)
                {
                    transform.Rotate(0f, speed / 10f * steps, 0f, Space.World);
                }
                else
                {
                    transform.Rotate(0f, 2f * steps, 0f, Space.World);
                }
            }

        }
        GetComponentInChildren<Camera>().enabled = true;
        // The cast happens before the multiply, so speed 12.7 becomes 12 and displays 24.
        int CarSpeed = (int)speed * 2;
        speedmeter.text = CarSpeed.ToString();


    }

    private void OnCollisionEnter(Collision collision)
    {
        // Landing on a "ground" collider also zeroes the rigidbody velocity.
        if (collision.collider.tag == "ground")
        {
            Body.velocity = new Vector3(0f, 0f, 0f);
            isOnGround = true;
        }

    }


    private void OnCollisionExit(Collision collision)
    {
        // Leaving any collision, not only ground, clears the flag.
        isOnGround = false;

    }

    void OnTriggerStay(Collider other)
    {
        // This re-asserts the ground flag on each physics step while the car is inside a "ground"
        // trigger.
        if (other.gameObject.transform.tag == "ground")
        {
            isOnGround = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        isOnGround = false;
    }
}
