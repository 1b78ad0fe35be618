// A plain stand-in for the Unity engine's objects, which no registry serves (see README.md): only
// what src/ calls, plus what a host needs to make objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {

	public string name;
	
	/// <summary>
	/// Clones the object's GameObject with its children and components. References into the
	/// original's hierarchy point at the clones; the others are kept.
	/// </summary>
	public static T Instantiate<T>(T original) where T : Object {
		GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
		Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
		Copy(source, null, clones);
		foreach(Object clone in clones.Values){
			Repoint(clone, clones);
			if(clone is MonoBehaviour behaviour){
				Engine.Awake(behaviour);
			}
		}
		return (T)clones[original];
	}
	
	private static void Copy(GameObject source, Transform parent, Dictionary<Object, Object> clones){
		GameObject copy = new GameObject(source.name);
		copy.tag = source.tag;
		copy.SetActive(source.activeSelf);
		copy.transform.parent = parent;
		copy.transform.localPosition = source.transform.localPosition;
		clones[source] = copy;
		clones[source.transform] = copy.transform;
		foreach(Component component in source.components){
			if(!(component is Transform)){
				Component clone = (Component)component.MemberwiseClone();
				if(clone is MonoBehaviour behaviour){
					behaviour.awoken = behaviour.started = false;
				}
				copy.components.Add(clone);
				clones[component] = clone;
			}
		}
		foreach(Transform child in source.transform.children){
			Copy(child.gameObject, copy.transform, clones);
		}
	}
	
	private static void Repoint(Object clone, Dictionary<Object, Object> clones){
		for(Type type = clone.GetType(); type != typeof(Object); type = type.BaseType){
			foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
				if(field.GetValue(clone) is Object value && clones.TryGetValue(value, out Object copy)){
					field.SetValue(clone, copy);
				}
			}
		}
	}
	
	/// <summary>
	/// The object and its children leave the scene, with their pending Invokes and coroutines.
	/// </summary>
	public static void Destroy(Object obj){
		GameObject gameObject = (GameObject)obj;
		gameObject.destroyed = true;
		Engine.objects.Remove(gameObject);
		foreach(Transform child in gameObject.transform.children){
			Destroy(child.gameObject);
		}
	}
	
	public static T[] FindObjectsOfType<T>() where T : Object {
		return Engine.Live<T>().ToArray();
	}
}

public class GameObject : Object {

	public string tag = "Untagged";
	/// <summary>
	/// Set by the host on a prefab's root: it and its children stay out of the scene.
	/// </summary>
	public bool isPrefab;
	public readonly Transform transform;
	internal readonly List<Component> components = new List<Component>();
	internal bool destroyed;
	private bool active = true;
	
	public GameObject(string name){
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}
	
	public bool activeSelf {
		get { return active; }
	}
	
	public bool activeInHierarchy {
		get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}
	
	internal bool inScene {
		get { return !destroyed && (transform.parent == null ? !isPrefab : transform.parent.gameObject.inScene); }
	}
	
	public void SetActive(bool value){
		active = value;
	}
	
	public T GetComponent<T>(){
		return (T)(object)components.Find(component => component is T);
	}
	
	public T AddComponent<T>() where T : Component {
		return (T)AddComponent(typeof(T));
	}
	
	private Component AddComponent(Type type){
		foreach(RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)){
			if(!components.Exists(required.type.IsInstanceOfType)){
				AddComponent(required.type);
			}
		}
		Component component = (Component)Activator.CreateInstance(type);
		component.gameObject = this;
		components.Add(component);
		if(component is MonoBehaviour behaviour){
			Engine.Awake(behaviour);
		}
		return component;
	}
}

public class Component : Object {

	public GameObject gameObject { get; internal set; }
	
	public Transform transform {
		get { return gameObject.transform; }
	}
	
	public string tag {
		get { return gameObject.tag; }
	}
	
	public T GetComponent<T>(){
		return gameObject.GetComponent<T>();
	}
}

/// <summary>
/// Position only: no rotation or scale.
/// </summary>
public class Transform : Component {

	public Vector3 localPosition;
	internal readonly List<Transform> children = new List<Transform>();
	private Transform parentTransform;
	
	public Vector3 position {
		get { return parent == null ? localPosition : parent.position + localPosition; }
		set { localPosition = parent == null ? value : value - parent.position; }
	}
	
	/// <summary>
	/// Keeps the world position, as Unity does.
	/// </summary>
	public Transform parent {
		get { return parentTransform; }
		set {
			Vector3 worldPosition = position;
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
			position = worldPosition;
		}
	}
}

public class MonoBehaviour : Component {

	internal bool awoken;
	internal bool started;
	
	public void Invoke(string methodName, float time){
		Engine.invokes.Add((this, methodName, Time.time + time));
	}
	
	public void CancelInvoke(string methodName){
		Engine.invokes.RemoveAll(call => call.behaviour == this && call.method == methodName);
	}
	
	public bool IsInvoking(string methodName){
		return Engine.invokes.Exists(call => call.behaviour == this && call.method == methodName);
	}
	
	/// <summary>
	/// Runs the routine to its first yield now, then one step a frame.
	/// </summary>
	public void StartCoroutine(IEnumerator routine){
		if(routine.MoveNext()){
			Engine.routines.Add((this, routine));
		}
	}
}

public class WaitForEndOfFrame {
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute {

	public readonly Type type;
	
	public RequireComponent(Type requiredComponent){
		type = requiredComponent;
	}
}
}
