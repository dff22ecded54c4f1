using UnityEngine;

/// <summary>
/// Sits on "Main Camera" and ends the level: shows the success or the failed dialog, both hidden
/// in the scene until then.
/// </summary>
public class GameDialogs : MonoBehaviour {
	public GameObject SuccessDialog;
	public GameObject FailedDialog;

	public void Dia_Success(){
		SuccessDialog.SetActive(true);
	}

	public void Dia_Failed(){
		FailedDialog.SetActive(true);
	}
}
