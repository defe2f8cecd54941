/*
 * Holds shared game enums, an effect limit and a resolution, reached through a lazily created
 * single instance.
 */
using UnityEngine;

public class GlobalVariable {
	
	private static GlobalVariable instance = null;
	private static readonly object padlock = new object();
	
	public enum DamageGrade{
		Normal,
		Critical,
		Skill
	}
	
	public enum ParticleType{
		ConfusionBombEffect,
		LightningStrike,
		DoubleEnchant,
		Touched,
		Bonus
	}
	
	public Vector2 vResolution = new Vector2(480f, 320f);
	public const int nMaxEffectCount = 40;
	
	public GlobalVariable(){}
	
	public static GlobalVariable GetInstance{
		get{
			lock(padlock){
				if(instance == null){
					instance = new GlobalVariable();
				}
				return instance;
			}
		}
	}
	
	/// <summary>
	/// Scale of vResolution against a 480x320 base: the default gives (1, 1), and 960x640 would
	/// give (2, 2).
	/// </summary>
	public Vector2 GetRatio(){
		return new Vector2(vResolution.x / 480, vResolution.y/320);
	}
}
