/*
 * Seven static methods that take a score, flags or an index; every body is empty, so any call does
 * nothing.
 */
using UnityEngine;

public class Melvinor 
{  
   public static void submitScore(int score){
   }
   
   public static void LauchGameCenter(){
   }
   
   public static void FacebookOrTwitter(bool flag){
   }
   
   public static void RemoveAds(){
   }
   
   public static void PurchsePowerUp(int index){
   }
   
   public static void IsInGamePlay(bool flag){
   }
   
   public static void IsInPopUp(bool flag){
   }
	
}
