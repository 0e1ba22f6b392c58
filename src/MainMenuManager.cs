/*
 * Loads the gameplay scene when the play button is clicked; Start attaches this listener.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
    [SerializeField] private Button playButton;

    private void Start()
    {
        playButton.onClick.AddListener(() => {
            Debug.Log("playButton - harusnya ke-klik");
            SceneManager.LoadScene("GamePlay"); 
        });
    }
}
