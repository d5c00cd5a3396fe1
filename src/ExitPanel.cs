/*
 * Exit dialog buttons: confirm quits the application, cancel only hides the panel.
 */
using UnityEngine;

public class ExitPanel : MonoBehaviour {


  public void SureClick()
  {
    Application.Quit();
  }
  public void CancleClick()
  {
    gameObject.SetActive(false);
  }

}
