using UnityEngine;

/// <summary>
/// Static entry point for in-app purchases. As written, purchase and restore calls only log,
/// HasBoughtProduct reports false and ProductIsAvailable reports true for every id.
/// </summary>
public static class PurchaseManager
{
	private static bool Initialized = false;
	
	private static string GetSKUFromId(InAppPurchaseId id){
		return string.Empty;
	}
	
	public static bool HasBoughtProduct(InAppPurchaseId id)
	{
		return false;
	}

	public static bool ProductIsAvailable(InAppPurchaseId id)
	{	
		return true;
	}
	
	public static void BuyProduct(InAppPurchaseId id)
	{
		Debug.Log("Purchase: " + id);
	}
	
	public static void RestoreTransactions(){
		Debug.Log("Restore Transactions");
	}
	
	private static void Initialise2()
	{
		
	}
	
	public static void Initialise()
	{
		// The Initialized flag makes the setup step run on the first call alone; later calls do
		// nothing.
		if (!Initialized){
			Initialise2();
			Initialized = true;
		}
	}	
}
