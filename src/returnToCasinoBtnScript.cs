using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component has no effect.
/// </summary>
public class returnToCasinoBtnScript : MonoBehaviour
{
    public returnToCasinoBtnScript()
    {
    }
	private void Start()
	{
	}
	private void Update()
	{
	}
}
