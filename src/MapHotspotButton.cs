/*
 * Map hotspot that loads LevelName on a button release. When IAPLock is set and the full-game
 * unlock is not reported as bought, it instead opens a buy screen whose OK button starts the
 * purchase and whose Cancel button destroys the screen. Start chooses the mode once, and
 * EnableLock and DisableLock swap the sprite's single onInput handler and show or hide the
 * optional LockButton.
 */
using UnityEngine;

public class MapHotspotButton : MonoBehaviour
{
	public string LevelName = string.Empty;
	public bool IAPLock = false;
	public OTSprite LockButton;
	
	protected OTObject spriteObj;
	protected GameObject BuyScreenInstance;
	
	protected void mouseDown(OTObject obj)
	{
		if (Input.GetMouseButtonUp(0)){
			Application.LoadLevel(LevelName);
		}
	}

	protected void BuyOKInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp(0))
		{
			PurchaseManager.BuyProduct(InAppPurchaseId.UnlockFullGame);
		}
	}
	
	protected void BuyCancelInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp(0))
		{
			OT.DestroyObject(BuyScreenInstance);
		}
	}
	
	protected void mouseDownUnlock(OTObject obj)
	{
		Debug.Log("mouseDownUnlock " + obj.name);
		
		if (Input.GetMouseButtonUp(0)){
			BuyScreenInstance = OT.CreateObject("BuyScreen");
			Debug.Log("BuyScreenInstance: " + BuyScreenInstance);
			// The BuyScreen object needs children named OKButton and CancelButton; if one is
			// missing, FindChild returns null and the GetComponent call throws.
			OTObject okButton = BuyScreenInstance.transform.FindChild("OKButton").GetComponent<OTObject>();
			OTObject cancelButton = BuyScreenInstance.transform.FindChild("CancelButton").GetComponent<OTObject>();
			okButton.onInput = BuyOKInput;
			cancelButton.onInput = BuyCancelInput;
		}
	}
	
	protected void EnableLock(){
		if (LockButton != null){
			LockButton.gameObject.SetActive(true);
		}
		
		// Assignment rather than += replaces any earlier handler, so a locked hotspot never also
		// loads the level.
		spriteObj.onInput = mouseDownUnlock;
	}
	
	protected void DisableLock(){
		if (LockButton != null){
			LockButton.gameObject.SetActive(false);
		}
		
		spriteObj.onInput = mouseDown;
	}
	
	// Use this for initialization
	protected void Start ()
	{
		spriteObj = OT.ObjectByName(name);
		
		// A locked place stays locked until the full game is bought.
		if (IAPLock && !PurchaseManager.HasBoughtProduct(InAppPurchaseId.UnlockFullGame)){
			EnableLock();
		} else {
			DisableLock();
		}
	}
}
