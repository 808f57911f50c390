using System;
using UnityEngine;

public class TruckInfoLoader {

	/// <summary>
	/// The outer Trim drops a trailing newline; the inner Trim strips the carriage return from CRLF
	/// lines.
	/// </summary>
	public static TruckInfo[] listOfTruckInfo = Array.ConvertAll(((TextAsset)Resources.Load("trucks")).text.Trim().Split('\n'), line => new TruckInfo{ bundleId = line.Trim() });
}
