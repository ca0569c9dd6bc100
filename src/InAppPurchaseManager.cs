/// <summary>
/// The store's products: no ads, all trucks, all levels. The ids are placeholders for the ones
/// the Play Console gives.
/// </summary>
public class InAppPurchaseManager {
	public static string[] allSkus = { "noads_sku", "alltrucks_sku", "alllevels_sku" };
}
