/*
 * Tutorial target. A HeroWeapon hit at step 3 starts the camera forward and moves on to step 4. A
 * hit at step 4 moves on to step 5 and switches the screen to gameplay. Other steps ignore hits.
 */
using UnityEngine;

public class PlotDumbMine : MonoBehaviour
{
  
	protected void OnCollisionEnter(Collision col)
    {
       
        if (!col.gameObject.tag.Equals("HeroWeapon"))
        {
            return;
        }

        switch (GuiManager.Instance.iTutorialState)
        {
            case 3:
                CameraScript.Instance.bMoveForward = true;
                CameraScript.Instance.MoveForward();

                GuiManager.Instance.iTutorialState += 1;
                break;

            case 4:
                GuiManager.Instance.iTutorialState += 1;
                GuiManager.Instance.Istate = GuiManager.ScrState.STATE_GAMEPLAY;
                break;
        }
        
    }

}
