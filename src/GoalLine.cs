using UnityEngine;

public class GoalLine : MonoBehaviour
{
    public string team; // Tentukan apakah gawang ini milik Red atau Blue
    public GamePlayManager gamePlayManager; // Referensi ke GamePlayManager

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("OnTriggerEnter2D GoalLine - kepanggil");
        if (collision.CompareTag("Ball"))
        {
            // The team value names who owns this goal, so the other team scores. Any other value
            // scores nothing.
            if (team == "Red")
            {
                gamePlayManager.AddScore("Blue"); // Jika bola masuk ke gawang Red, Blue dapat poin
            }
            else if (team == "Blue")
            {
                gamePlayManager.AddScore("Red"); // Jika bola masuk ke gawang Blue, Red dapat poin
            }
        }
    }
}
