using UnityEngine;

/// <summary>
/// The runner: once gravity is on it falls, each new tap while the game runs makes it jump, and the
/// obstacle triggers it enters score a point (Point) or end the round (Block).
/// </summary>
public class PlayerController : Singleton<PlayerController>
{
    public float gravity = 20f, jumpSpeed = 5f;
    float verticalSpeed;
    bool hasGravity;

    public void EnableGravity()
    {
        hasGravity = true;
    }

    public void Jump()
    {
        verticalSpeed = jumpSpeed;
    }

    void Update()
    {
        if (!hasGravity || MainGameController.instance.state != MainGameController.states.RUNNING)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            Jump();
        }
        verticalSpeed -= gravity * Time.deltaTime;
        transform.Translate(Vector3.up * (verticalSpeed * Time.deltaTime));
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "Block")
        {
            MainGameController.instance.state = MainGameController.states.ENDED;
        }
        else if (other.name == "Point")
        {
            MainGameController.instance.AddPoints();
        }
    }
}
