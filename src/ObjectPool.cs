using System.Collections.Generic;

/// <summary>
/// A pool of reusable objects: Obtain takes a free one (making growCount more when empty), Free resets and returns it.
/// </summary>
public class ObjectPool<T> where T : IPoolable {
	public delegate T Delegate_NewObject();

	public Delegate_NewObject NewObject;

	private int initCount;
	private int growCount;
	private Stack<T> freeObjects = new Stack<T>();

	public ObjectPool(int initCount, int growCount) {
		this.initCount = initCount;
		this.growCount = growCount;
	}

	public void Init() {
		Grow(initCount);
	}

	public T Obtain() {
		if (freeObjects.Count == 0) {
			Grow(growCount);
		}
		return freeObjects.Pop();
	}

	public void Free(T obj) {
		obj.IReset();
		freeObjects.Push(obj);
	}

	void Grow(int count) {
		for (int i = 0; i < count; i++) {
			freeObjects.Push(NewObject());
		}
	}
}
