using UnityEngine;

/// <summary>
/// Attachment point used for equipment you want visible attached to the model.
/// Example: weapons.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified game object.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Attaching the same prefab again returns the existing child without rebuilding it.
		// Passing null destroys the current child.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform myTrans = transform;
 				mChild = Instantiate(mPrefab, myTrans.position, myTrans.rotation) as GameObject;
				Transform ct = mChild.transform;
				// After parenting, the copy is reset to this point's local origin and rotation,
				// with unit scale.
				ct.parent = myTrans;
				ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
