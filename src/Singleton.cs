/*
 * Gives each subclass a static Instance that finds the scene object of type T on first use and
 * caches it.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{   
   private static T instance;
   public static T Instance
   {
      get
      {
         if (instance == null)
         {
            instance = FindObjectOfType<T>();                              
         }
         return instance;
      }
   }
}
