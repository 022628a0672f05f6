/*
 * Applies the pet's in-memory sleep flag to its visuals whenever the component is enabled.
 * OnEnable reads PlayerPrefsKey.PlayerIsSleep and turns random blinking off while asleep and on
 * while awake. For Bird and Parrot it then swaps eye materials; for the other types it sets the
 * Animator's Sleep bool, or, if the Animator is not initialized yet, defers that by half a second
 * through SetState. Several types also close the eyes with a blend shape weight of 100 or open
 * them with 0, picking the shape index by type and sometimes by object name.
 */
using UnityEngine;
using CrazyMinnow.SALSA;

public class PlayerSleepControl : MonoBehaviour {
	public Animator playerAni;
	public SkinnedMeshRenderer EyeRender;
	public PlayerAniController.PlayerType PlayerType;
	public RandomEyes3D RandomEyesSet;

	private bool IsSleep;

	void OnEnable ()
	{
		IsSleep = PlayerPrefsKey.PlayerIsSleep;
        if (RandomEyesSet != null)
        {
            if (IsSleep)
            {
                RandomEyesSet.SetBlink(false);
            }
            else
            {
                RandomEyesSet.SetBlink(true);
            }
        } 
        // Cancels every pending Invoke on this behaviour, so repeated enables leave at most one
        // SetState queued.
        CancelInvoke();
        if(PlayerType == PlayerAniController.PlayerType.Bird || PlayerType == PlayerAniController.PlayerType.Parrot)
        {
            SetRenderState();
        }
        else
        {
            if(playerAni && playerAni.isInitialized)
            {
                playerAni.SetBool("Sleep", IsSleep);
            }else if(playerAni && !playerAni.isInitialized)
            {
                // SetState reads PlayerIsSleep again when it runs, so any change made during the
                // delay is the one applied.
                Invoke("SetState", 0.5f);
            }
        }
        if (PlayerType == PlayerAniController.PlayerType.Dog)
        {
            // Only these named dog models use blend shape 0. Other Dog models rely on the Animator
            // bool set above.
            if (playerAni.name.Contains("BullDog") || playerAni.name.Contains("Cocker") || playerAni.name.Contains("Malamute") || playerAni.name.Contains("Sichu"))
            {
                if (PlayerPrefsKey.PlayerIsSleep)
                {
                    EyeRender.SetBlendShapeWeight(0, 100);
                }
                else
                {
                    EyeRender.SetBlendShapeWeight(0, 0);
                }
            }
        }
        else if (PlayerType == PlayerAniController.PlayerType.HuskyDog)
        {
            if (PlayerPrefsKey.PlayerIsSleep)
            {
                EyeRender.SetBlendShapeWeight(18, 100);
            }
            else
            {
                EyeRender.SetBlendShapeWeight(18, 0);
            }
        }
        else if(PlayerType == PlayerAniController.PlayerType.Basset)
        {
            if(PlayerPrefsKey.PlayerIsSleep)
            {
                EyeRender.SetBlendShapeWeight(10,100);
            }
            else
            {
                EyeRender.SetBlendShapeWeight(10, 0);
            }
        }
        else if(PlayerType == PlayerAniController.PlayerType.PuppyAndChick)
        {
            // The object name picks the shape index: 18 for the puppy mesh, 8 for any other.
            if (gameObject.name.Contains("Puppy"))
            {
                if (PlayerPrefsKey.PlayerIsSleep)
                {
                    EyeRender.SetBlendShapeWeight(18, 100);
                }
                else
                {
                    EyeRender.SetBlendShapeWeight(18, 0);
                }
            }
            else
            {
                if (PlayerPrefsKey.PlayerIsSleep)
                {
                    EyeRender.SetBlendShapeWeight(8, 100);
                }
                else
                {
                    EyeRender.SetBlendShapeWeight(8, 0);
                }
            }
        }
       
    }
    void SetState()
    {
        playerAni.SetBool("Sleep", PlayerPrefsKey.PlayerIsSleep);
    }

    /// <summary>
    /// Chooses the eye material. While asleep it uses the sleep material; awake, it uses the saved
    /// PlayerEye path, or the default eye material when none is saved. The eye slot is index 1 when
    /// the renderer has more than one material, and index 0 otherwise. Unity's materials property
    /// returns a copy, so the edited array must be assigned back before the change shows.
    /// </summary>
    public void SetRenderState()
    {
        string _PlayerEye = PlayerPrefs.GetString("PlayerEye", string.Empty);
		if (EyeRender) {
			if (string.IsNullOrEmpty(_PlayerEye)) {
				if (PlayerPrefsKey.PlayerIsSleep) {
					Material[] _materials = EyeRender.materials;
					if (_materials.Length > 1) {
						_materials [1] = Resources.Load ("Eye/Eye_Sleep", typeof(Material)) as Material;
						EyeRender.materials = _materials;
					} else {
						_materials [0] = Resources.Load ("Eye/Eye_Sleep", typeof(Material)) as Material;
						EyeRender.materials = _materials;
					}

				} else {
					Material[] _materials = EyeRender.materials;
					if (_materials.Length > 1) {
						_materials [1] = Resources.Load ("Eye/Eye_1", typeof(Material)) as Material;
						EyeRender.materials = _materials;
					} else {
						_materials [0] = Resources.Load ("Eye/Eye_1", typeof(Material)) as Material;
						EyeRender.materials = _materials;
					}
				}
			} else {
				if (PlayerPrefsKey.PlayerIsSleep) {
					Material[] _materials = EyeRender.materials;
					if (_materials.Length > 1) {
						_materials [1] = Resources.Load ("Eye/Eye_Sleep", typeof(Material)) as Material;
						EyeRender.materials = _materials;
					} else {
						_materials [0] = Resources.Load ("Eye/Eye_Sleep", typeof(Material)) as Material;
						EyeRender.materials = _materials;
					}

				} else {
					Material[] _materials = EyeRender.materials;
					if (_materials.Length > 1) {
						_materials [1] = Resources.Load (_PlayerEye, typeof(Material)) as Material;
						EyeRender.materials = _materials;
					} else {
						_materials [0] = Resources.Load (_PlayerEye, typeof(Material)) as Material;
						EyeRender.materials = _materials;
					}
				}
			}
		}
    }
}
