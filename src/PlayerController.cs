using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float moveSpeed = 5f; // Kecepatan gerak pemain, jadi pemain 1 sama 2 kecepatannya sama

    public Rigidbody2D rb1;
    public Rigidbody2D rb2;

    private Vector2 moveDirection1;
    private Vector2 moveDirection2;

    void Update()
    {
        // Ambil input untuk pemain 1
        float moveX = Input.GetAxisRaw("Horizontal");
        float moveY = Input.GetAxisRaw("Vertical");
        // Normalizing keeps diagonal speed equal to straight speed. Input (1,1) becomes about
        // (0.71,0.71).
        moveDirection1 = new Vector2(moveX, moveY).normalized;

        // Ambil input untuk pemain 2
        float moveX2 = Input.GetAxisRaw("HorizontalP2");
        // These P2 axes must be defined in the Input Manager.
        float moveY2 = Input.GetAxisRaw("VerticalP2");
        moveDirection2 = new Vector2(moveX2, moveY2).normalized;
    }

    /// <summary>
    /// Velocity is replaced every physics step, so any push from a collision is overwritten.
    /// </summary>
    void FixedUpdate()
    {
        // Gerakkan pemain 1 dan 2 sesuai input
        rb1.velocity = moveDirection1 * moveSpeed;
        rb2.velocity = moveDirection2 * moveSpeed;
    }
}
