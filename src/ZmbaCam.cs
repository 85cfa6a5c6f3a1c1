/*
 * Shakes the local position of its transform around the position it had at Awake. Shake or the
 * Agitame flag starts a shake. Update then decays the strength linearly over the duration, picks a
 * random target every shakeFrequency seconds and lerps toward it. When the time runs out, it eases
 * back to the start.
 */
using UnityEngine;

public class ZmbaCam : MonoBehaviour

{
	public float shakeFrequency = 0.2f;
	public float shakeLerp = 0.9f;
	public Vector3 shakePower = Vector3.one;
	private Transform thisTransform;
	private Vector3 originalPosition;
	public bool Agitame;
	float nextShakeTime;
	Vector3 shakeTo;
	float shakeDuration;
	float shakeDurationElapsed;
	float shakeStrength;
	float shakeStrengthElapsed;
    
    void Awake()
    {
		thisTransform = transform;
		originalPosition = thisTransform.localPosition;
		shakeTo = originalPosition;
		shakeDuration = 0f;
	}
    
    public void Shake(float strength, float duration	)
    {
        // Only a stronger shake replaces the current one: with the decayed strength at 0.4,
        // Shake(0.3, 1) is ignored and Shake(0.6, 1) restarts.
        if (strength <= this.shakeStrengthElapsed)
            return;
        this.shakeStrength = this.shakeStrengthElapsed = strength;
        this.shakeDuration = this.shakeDurationElapsed = duration;
    }
    
    private void Update()
    {
        if (Agitame)
		{

            // While Agitame is true this refills every frame, so the shake stays near full
            // strength.
            this.shakeStrength = this.shakeStrengthElapsed = 1f;
			this.shakeDuration = this.shakeDurationElapsed = 1f;
		}
        if (this.shakeDurationElapsed > 0.0f)
        {
            this.shakeDurationElapsed -= 	
Time.deltaTime;
            if (this.shakeDurationElapsed <= 0.0f)
            {
                this.shakeDurationElapsed = 0.0f;
                return;
            }
            this.nextShakeTime -= Time.deltaTime;
            // Linear decay: halfway through a shake of strength 1 lasting 1 second, offsets stay
            // within half of shakePower.
            this.shakeStrengthElapsed = 
this.shakeStrength * (this.shakeDurationElapsed / this.shakeDuration);
            if (this.nextShakeTime <= 0.0f)
            {
                this.nextShakeTime = this.shakeFrequency;
                this.shakeTo = 
this.originalPosition + 
new Vector3(Random.Range(-1f, 1f) * this.shakePower.x, Random.Range(-1f, 1f) 
*
this.shakePower.y, Random.Range(-1f, 1f) * this.shakePower.z) * 
this.shakeStrengthElapsed;
            }
				this.thisTransform.localPosition = Vector3.Lerp(
			this.thisTransform.localPosition, this.shakeTo, 
				Time.deltaTime * this.shakeLerp);
			return;
        }
        if (this.thisTransform.position == this.originalPosition)
            return;

		
		this.thisTransform.localPosition = Vector3.Lerp(
			this.thisTransform.localPosition, this.originalPosition, 	
Time.deltaTime);
    }
}
