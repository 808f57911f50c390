public class TruckInfo {

	/// <summary>
	/// Also serves as the PlayerPrefs key that records whether the truck is owned.
	/// </summary>
	public string bundleId;
}
