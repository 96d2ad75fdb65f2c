/*
 * Turns a hue in 0..1 into an RGB color by walking five equal segments from red through yellow,
 * green, blue and magenta back to red. It then blends toward white by 1 - saturation and scales by
 * exposure; alpha passes through.
 */
using UnityEngine;

public class COLBOT : MonoBehaviour {
	public static Color GENCOLOR(float color, float saturation = 1.0f, float exposure = 1f, float alpha = 1f){
		//color is 0 - 1
		//saturation is 0 - 1
		// exposure is 0 - 1;
	
	color = Mathf.Abs(color%1);
	
		Color outputcolor = new Color(1,1,1,alpha);
		
		//COLOR RED AFTER YELLOW:
		float con = color * 5;
			for(;con > 1;con--){}
			if(color < 0.2f){
				outputcolor.r = 1;
				outputcolor.g = con;
				outputcolor.b = 0;
			}else
			if(color < 0.4f){
				outputcolor.r = 1 - con;
				outputcolor.g = 1;
				outputcolor.b = 0;
			}else
			if(color < 0.6f){
				outputcolor.r = 0;
				outputcolor.g = 1 - con;
				outputcolor.b = con;
			}else
			if(color < 0.8f){
				outputcolor.r = con;
				outputcolor.g = 0;
				outputcolor.b = 1;
			}else
			{
				outputcolor.r = 1;
				outputcolor.g = 0;
				outputcolor.b = 1 - con;
			}
			//SATURATION:
			outputcolor.r = (outputcolor.r * saturation + (1-saturation))*exposure;
			outputcolor.g = (outputcolor.g * saturation + (1-saturation))*exposure;
			outputcolor.b = (outputcolor.b * saturation + (1-saturation))*exposure;
		return outputcolor;
	}
}
