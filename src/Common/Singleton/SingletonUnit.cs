/*
 * Uses the same lazy static-instance pattern as Singleton, but gets its game object from
 * SingletonManager.CreateSingleGameObject, and the class is not abstract. The first read of
 * instance creates the object, named "-" plus T's type name, and OnDestroy clears the static
 * reference so that a later access builds another.
 */
using UnityEngine;
using System.Reflection.Emit;

namespace BridaFen.Common.Singleton
{
    // must be a class
    public class SingletonUnit<T> : MonoBehaviour where T : class
    {
        private static T _instance = null;

        //---------------------------------------------------------------------------
        // public
        //---------------------------------------------------------------------------

        // singletone reference
        public static T instance
        {
            get
            {
            
                if( !IsInstantiated() ) {
                    Instantiate( );
                }

                return _instance;
            }
        }

        public static bool IsInstantiated()
        {
            return _instance != null;
        }

        public static void Instantiate()
        {
            if(IsInstantiated()) {
                // — not gonna happen, but just in case!
                return;
            }

            _instance = SingletonManager.CreateSingleGameObject( "-"+ typeof(T).Name ).AddComponent( typeof(T) ) as T;

        }
        
        //---------------------------------------------------------------------------
        // events
        //---------------------------------------------------------------------------

        [ExecuteInEditMode]
        protected virtual void OnDestroy() {
            // Overriders must call this base version, or the static reference keeps pointing at
            // the destroyed component.
            _instance = null;
        }    
    }
}
