using UnityEngine;

/// <summary>
/// A molecule that BBList lays out; BBList gathers the children that carry this type.
/// </summary>
public class BBListecule : BBSmallecule {
}
