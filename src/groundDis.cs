/*
 * Cross-fades two sets of material alphas while the player stands in the trigger. When recover is
 * false, mat, mat2 and mat5 fade out while the player is inside and fade back in after they leave.
 * When recover is true, mat3, mat4 and mat6 fade in while inside and fade out after leaving.
 * Update changes the shared colorA by one step every 0.05 seconds and writes it to the active set.
 * LateUpdate snaps that set back to its resting alpha while the player is dead. The materials are
 * asset references, so every renderer using them changes too.
 */
using UnityEngine;

[System.Serializable]
public class groundDis : MonoBehaviour
{
    public Material mat;//方块物体
    public Material mat2;//底部
    public Material mat3;//方块物体
    public Material mat4;//描线
    public Material mat5;//底部
    public Material mat6;//描线
    /// <summary>
    /// Single alpha shared by both directions. It is tested before stepping, so it can end one step
    /// past the range; starting at 1 outside the trigger, the first step raises it to 1.2.
    /// </summary>
    public float colorA = 1;
    /// <summary>
    /// Timer for fade steps. It keeps running when no step is due, so the first step after
    /// switching direction can happen at once.
    /// </summary>
    public float i = 0;
    /// <summary>
    /// outLine is driven by the trigger below; recover chooses which material set is faded.
    /// </summary>
    public bool outLine,recover;

    public virtual void Start()
    {

    }
    public virtual void LateUpdate()
    {
        // On death each set is forced to its resting alpha (opaque for mat/mat2/mat5, transparent
        // for mat3/mat4/mat6), but colorA is not reset, so the next fade continues from its old
        // value.
        if (playerconfig.dead)
            if (!recover)
            {
                {
                    float tmpb1 = 1;
                    Color tmpcolorb1 = mat.color;
                    tmpcolorb1.a = tmpb1;
                    mat.color = tmpcolorb1;
                };
                {
                    float tmpb2 = 1;
                    Color tmpcolorb2 = mat2.color;
                    tmpcolorb2.a = tmpb2;
                    mat2.color = tmpcolorb2;
                };
                {
                    float tmpb5 = 1;
                    Color tmpcolorb5 = mat5.color;
                    tmpcolorb5.a = tmpb5;
                    mat5.color = tmpcolorb5;
                };
            }
            else if (recover)
            {
                {
                    float tmpb3 = 0;
                    Color tmpcolorb3 = mat3.color;
                    tmpcolorb3.a = tmpb3;
                    mat3.color = tmpcolorb3;
                };
                {
                    float tmpb4 = 0;
                    Color tmpcolorb4 = mat4.color;
                    tmpcolorb4.a = tmpb4;
                    mat4.color = tmpcolorb4;
                };
                {
                    float tmpb6 = 0;
                    Color tmpcolorb6 = mat6.color;
                    tmpcolorb6.a = tmpb6;
                    mat6.color = tmpcolorb6;
                };
            }
    }
    public virtual void Update()
    {
        if (outLine)
        {
            if (!recover)
            {
                // Fading out steps 0.1 per 0.05 seconds, so going from 1 to below 0 takes 11
                // steps, about 0.55 seconds.
                if (i >= 0.05f)
                    if (colorA >= 0)
                    {
                        colorA -= 0.1f;
                        {
                            float tmpa1 = colorA;
                            Color tmpcolora1 = mat.color;
                            tmpcolora1.a = tmpa1;
                            mat.color = tmpcolora1;
                        };
                        {
                            float tmpa2 = colorA;
                            Color tmpcolora2 = mat2.color;
                            tmpcolora2.a = tmpa2;
                            mat2.color = tmpcolora2;
                        };
                        {
                            float tmpa5 = colorA;
                            Color tmpcolora5 = mat5.color;
                            tmpcolora5.a = tmpa5;
                            mat5.color = tmpcolora5;
                        };
                        i = 0;
                    }
            }

            else if (recover)
            {
                // Fading in steps 0.2 per 0.05 seconds, so going from 0 to past 1 takes 6 steps,
                // about 0.3 seconds.
                if (i >= 0.05f)
                    if (colorA <= 1)
                    {
                        colorA += 0.2f;
                        {
                            float tmpc3 = colorA;
                            Color tmpcolorc3 = mat3.color;
                            tmpcolorc3.a = tmpc3;
                            mat3.color = tmpcolorc3;
                        };
                        {
                            float tmpc4 = colorA;
                            Color tmpcolorc4 = mat4.color;
                            tmpcolorc4.a = tmpc4;
                            mat4.color = tmpcolorc4;
                        };
                        {
                            float tmpc6 = colorA;
                            Color tmpcolorc6 = mat6.color;
                            tmpcolorc6.a = tmpc6;
                            mat6.color = tmpcolorc6;
                        };
                        i = 0;
                    }
            }

            // i grows every frame, including after the fade has reached its limit.
            i += Time.deltaTime;
        }

        // Mirror of the block above once the player is outside: the faded set moves back to its
        // resting alpha, in-steps of 0.2 and out-steps of 0.1.
        if (!outLine)
        {
            if (!recover)
            {
                if (i >= 0.05f)
                    if (colorA <= 1)
                    {
                        colorA += 0.2f;
                        {
                            float td1 = colorA;
                            Color tmpcolord1 = mat.color;
                            tmpcolord1.a = td1;
                            mat.color = tmpcolord1;
                        };
                        {
                            float td2 = colorA;
                            Color tmpcolord2 = mat2.color;
                            tmpcolord2.a = td2;
                            mat2.color = tmpcolord2;
                        };
                        {
                            float td5 = colorA;
                            Color tmpcolord5 = mat5.color;
                            tmpcolord5.a = td5;
                            mat5.color = tmpcolord5;
                        };
                        i = 0;
                    }
            }

            else if (recover)
            {
                if (i >= 0.05f)
                    if (colorA >= 0)
                    {
                        colorA -= 0.1f;
                        {
                            float te3 = colorA;
                            Color tmpcolore3 = mat3.color;
                            tmpcolore3.a = te3;
                            mat3.color = tmpcolore3;
                        };
                        {
                            float te4 = colorA;
                            Color tmpcolore4 = mat4.color;
                            tmpcolore4.a = te4;
                            mat4.color = tmpcolore4;
                        };
                        {
                            float te6 = colorA;
                            Color tmpcolore6 = mat6.color;
                            tmpcolore6.a = te6;
                            mat6.color = tmpcolore6;
                        };
                        i = 0;
                    }
            }

            i += Time.deltaTime;
        }
    }

    /// <summary>
    /// Only objects tagged Player switch the fade direction.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
            outLine = true;
    }
    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
            outLine = false;
    }
	public void Main()
	{
	}
}
