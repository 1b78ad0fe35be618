// A plain stand-in for the Unity engine's value types, components and assets, which no registry
// serves (see README.md): only what src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public struct Vector2 {

	public float x;
	public float y;
	
	public Vector2(float x, float y){
		this.x = x;
		this.y = y;
	}
	
	public static Vector2 zero { get { return new Vector2(0, 0); } }
	public static Vector2 up { get { return new Vector2(0, 1); } }
	public static Vector2 down { get { return new Vector2(0, -1); } }
	public static Vector2 left { get { return new Vector2(-1, 0); } }
	public static Vector2 right { get { return new Vector2(1, 0); } }
	
	public static Vector2 operator +(Vector2 a, Vector2 b){
		return new Vector2(a.x + b.x, a.y + b.y);
	}
	
	public static Vector2 operator *(Vector2 a, float d){
		return new Vector2(a.x * d, a.y * d);
	}
	
	public static implicit operator Vector3(Vector2 v){
		return new Vector3(v.x, v.y, 0);
	}
	
	public static implicit operator Vector2(Vector3 v){
		return new Vector2(v.x, v.y);
	}
	
	public static float Distance(Vector2 a, Vector2 b){
		return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}
}

public struct Vector3 {

	public float x;
	public float y;
	public float z;
	
	public Vector3(float x, float y, float z){
		this.x = x;
		this.y = y;
		this.z = z;
	}
	
	public static Vector3 operator +(Vector3 a, Vector3 b){
		return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}
	
	public static Vector3 operator -(Vector3 a, Vector3 b){
		return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}
	
	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta){
		Vector3 way = target - current;
		float distance = (float)Math.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z);
		if(distance <= maxDistanceDelta){
			return target;
		}
		float part = maxDistanceDelta / distance;
		return new Vector3(current.x + way.x * part, current.y + way.y * part, current.z + way.z * part);
	}
}

public struct Color {

	public float r;
	public float g;
	public float b;
	public float a;
}

public static class Random {

	private static System.Random random = new System.Random();
	
	public static void InitState(int seed){
		random = new System.Random(seed);
	}
	
	/// <summary>
	/// The maximum is exclusive.
	/// </summary>
	public static int Range(int min, int max){
		return random.Next(min, max);
	}
}

public static class Debug {

	public static void Log(object message){
		Console.WriteLine(message);
	}
}

public class AudioClip : Object {

	public float length;
}

/// <summary>
/// Plays in game time: isPlaying stays true until the clip's length has passed.
/// </summary>
public class AudioSource : Component {

	public AudioClip clip;
	private float end;
	
	public bool isPlaying {
		get { return Time.time < end; }
	}
	
	public void Play(){
		end = Time.time + clip.length;
		Console.WriteLine(gameObject.name + " plays " + clip.name);
	}
}

/// <summary>
/// Keeps the values it is given; each trigger is printed with its object's name.
/// </summary>
public class Animator : Component {

	public readonly List<string> triggers = new List<string>();
	private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
	
	public void SetTrigger(string trigger){
		triggers.Add(trigger);
		Console.WriteLine(gameObject.name + " animates " + trigger);
	}
	
	public void SetFloat(string parameter, float value){
		floats[parameter] = value;
	}
	
	public float GetFloat(string parameter){
		return floats[parameter];
	}
}

public class Collider2D : Component {
}

public class CircleCollider2D : Collider2D {

	public float radius = 0.5f;
}
}

namespace UnityEngine.UI {

public class Image : Component {

	public Color color;
}
}
