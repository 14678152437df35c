/*
 * Destroys its own GameObject once every effect on it has finished. Each frame it checks for a
 * playing Animation, an attached Animator, or live particles on itself or its children.
 */
using UnityEngine;

/// <summary>
/// 一度エフェクトの終了報告クラス
/// </summary>
public class BRPlayOneShot : MonoBehaviour 
{
	/// <summary>
	/// アニメーション
	/// </summary>
	private Animation mAnimation;
	/// <summary>
	/// アニメータ
	/// </summary>
	private Animator mAnimator;
	/// <summary>
	/// 再生終了報告処理
	/// </summary>
	public void PlayEnd()
	{
		GameObject.DestroyObject(this.gameObject);
	}
	/// <summary>
	/// Awake
	/// </summary>
	void Awake()
	{
		this.mAnimation = this.GetComponent<Animation>();
		this.mAnimator = this.GetComponent<Animator>();
	}
	
	/// <summary>
	/// 終了報告処理
	/// </summary>
	void Update()
	{
		bool aIsPlaying = false;
		// An attached Animator always counts as playing, so such an object is only removed by
		// calling PlayEnd.
		if(this.mAnimator != null)
		{
			aIsPlaying = true;
		}
		if(this.mAnimation != null && this.mAnimation.isPlaying)
		{
			aIsPlaying = true;
		}
		if(!aIsPlaying)
		{
			// Particles are searched only when no animation counts as playing.
			ParticleSystem[] sParticleSystems = this.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem sParticle in sParticleSystems)
			{
				if(sParticle.isPlaying || sParticle.particleCount > 0)
				{
					aIsPlaying = true;
					break;
				}
			}
		}
		
		if(!aIsPlaying)
		{
			this.PlayEnd();
		}
	}
}
