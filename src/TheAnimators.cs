using UnityEngine;

/// <summary>
/// Enumeration of the supported animation types.
/// </summary>
public enum animType : int
{
	/// <summary>
	/// The int values follow declaration order, so inserting members shifts every value after them.
	/// </summary>
	GLOBALDESTROY,
	NOMOREMOVES,
	ARROWH,
	ARROWV,
	ARROWVH,
	ARROWTX,
	STAR,
	RAINBOW,
	BOMB,
	ARROWTRBL,
	ARROWTLBR,
	ROCKHIT,
	LOCKHIT,
	ICEHIT,
	SHADEHIT,
	CONVERTSPEC,
	TREASURECOLLECTED
};

public enum soundButtonType : int {
	/// <summary>
	/// The int values follow declaration order, so reordering changes the stored numbers.
	/// </summary>
	FX_ON,
	FX_OFF,
	MUSIC_ON,
	MUSIC_OFF
};
