/*
 * Gives each subclass T one lazily created Unity component: the first read of instance or call to
 * Instantiate makes a game object named "-" plus T's type name through
 * SingletonManager.CreateGameObject and adds T to it. The reference is static per closed generic
 * type, so each T keeps its own instance, and OnDestroy clears it so that the next access builds a
 * new object.
 */
using UnityEngine;
using System.Reflection.Emit;

namespace BridaFen.Common.Singleton
{
    // must be a class
    public abstract class Singleton<T> : MonoBehaviour where T : class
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

            _instance = SingletonManager.CreateGameObject( "-"+ typeof(T).Name ).AddComponent( typeof(T) ) as T;

        }
        
        //---------------------------------------------------------------------------
        // events
        //---------------------------------------------------------------------------

        [ExecuteInEditMode]
        protected virtual void OnDestroy() {
        	// Clearing the reference here makes IsInstantiated report false once the object is
        	// destroyed; subclasses that override OnDestroy must call this base version to keep
        	// that behavior.
        	_instance = null;
        }

        //---------------------------------------------------------------------------
        // protected
        //---------------------------------------------------------------------------
        
        protected Singleton(){}
        static Singleton(){}
        
    }
}
