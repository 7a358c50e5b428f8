// Stand-in for the Unity engine (not Unity's code): scene loading (scenes are built by code the
// host registered with EngineHost.RegisterScene), asynchronous operations, and Resources (assets
// the host registered with EngineHost.Prefab / RegisterResource).

namespace UnityEngine
{
	/// <summary>Yielded from a coroutine: resumes it once isDone.</summary>
	public class AsyncOperation
	{
		internal bool done;
		// For operations that finish by themselves at the start of a given frame.
		internal int readyFrame = int.MaxValue;

		internal AsyncOperation() { }

		public bool isDone => done || Time.frameCount >= readyFrame;
	}

	public sealed class ResourceRequest : AsyncOperation
	{
		readonly Object loaded;

		internal ResourceRequest(Object loaded)
		{
			this.loaded = loaded;
			readyFrame = Time.frameCount + 1;
		}

		public Object asset => loaded;
	}

	public static class Resources
	{
		/// <summary>What the host registered under path, else null.</summary>
		public static Object Load(string path)
			=> path != null && Engine.resources.TryGetValue(path, out var asset) && asset ? asset : null;

		public static T Load<T>(string path) where T : Object => Load(path) as T;

		/// <summary>Done at the start of the next frame.</summary>
		public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest(Load<T>(path));
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		readonly string sceneName;

		internal Scene(string name) { sceneName = name; }

		public string name => sceneName ?? "";
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene(Engine.activeScene);

		/// <summary>
		/// At the start of the next frame: destroys the objects not kept by DontDestroyOnLoad and
		/// builds the named scene.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			Engine.QueueLoad(sceneName, null);
		}

		/// <summary>As LoadScene; the operation is done once the scene is built. Null for an unknown scene.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation();
			return Engine.QueueLoad(sceneName, op) ? op : null;
		}
	}
}
