/*
 * Makes the Animator's right hand follow rightHandObj in position and rotation while ikActive is
 * set, and zeroes the hand's IK weights otherwise. Unity calls OnAnimatorIK during the IK pass.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]

public class IKCtrl : MonoBehaviour
{
	protected Animator animator;
	public bool ikActive = false;
	public Transform rightHandObj = null;

	void Start()
	{
		animator = GetComponent<Animator>();
	}

	void OnAnimatorIK()
	{
		if (animator)
		{
			if (ikActive)
			{
				animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1);
				animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1);

				// With ikActive but no target, weights are 1 yet no goal is set this pass.
				if (rightHandObj != null)
				{
					animator.SetIKPosition(AvatarIKGoal.RightHand, rightHandObj.position);
					animator.SetIKRotation(AvatarIKGoal.RightHand, rightHandObj.rotation);
				}
			}
			else
			{
				animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 0);
				animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 0);
			}
		}
	}
}
