/*
 * Adds a GameObject extension that finds a descendant by exact, case-sensitive name. The search
 * checks all direct children first, then recurses into each child that has children, in child
 * order. So a direct child always wins over a deeper object, but the first child's whole subtree
 * is searched before the second child's. Returns null when nothing matches.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

	/// <summary>
	/// Game object extensions.
	/// </summary>
    public static class GameObjectExtensions{

		/// <summary>
		/// 拡張メソッド。子Objectを再帰的に検索、取得する.
		/// </summary>
		/// <returns>見つけたGameObj or null </returns>
		/// <param name="gameObject">ターゲットのObject</param>
		/// <param name="name">子Objectの名称</param>
        public static GameObject SearchChild( this GameObject gameObject , string name ){
			return searchChildRoot(gameObject, name, (string x , string y) => {
				return x.Equals(y);
			});
        }
		
        private delegate bool compareNameMethod( string x , string y );
        private static compareNameMethod ary;

        private static GameObject searchChildRoot(GameObject gameObject , string name , compareNameMethod compareName){

			for (int i = 0; i < gameObject.transform.childCount; i++) {
                Transform child = gameObject.transform.GetChild(i);
                // The compare delegate receives the child's name first and the searched name
                // second.
                if (compareName(child.name,name)) {
                    return child.gameObject;
				}
			}


			List<GameObject> childObjAry = new List<GameObject>();
			for (int i = 0; i < gameObject.transform.childCount; i++) {
				Transform child = gameObject.transform.GetChild(i);
				// Leaf children were already checked in the first loop, so only children with
				// their own children are queued for recursion.
				if (child.childCount > 0) {
					childObjAry.Add(child.gameObject);
				}
			}

			if (childObjAry != null && childObjAry.Count > 0) {
                foreach (GameObject childObj in childObjAry) {
                    GameObject result = searchChildRoot(childObj, name , compareName);
                    if (result != null) {
                        return result;
                    }
                }
            }
            return null;
        }


	}
