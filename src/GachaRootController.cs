/*
 * Shows the gacha controller at start; each frame S shows and H hides it, with S checked first.
 */
using UnityEngine;

public class GachaRootController : MonoBehaviour
{
    public GachaController gachaController;

    private void Start()
    {
        gachaController.Show();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.S))
        {
            gachaController.Show();
        }
        else if (Input.GetKeyDown(KeyCode.H))
        {
            gachaController.Hide();
        }
    }
}
