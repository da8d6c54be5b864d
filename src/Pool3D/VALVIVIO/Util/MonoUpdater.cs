namespace Pool3D.VALVIVIO.Util
{
    /// <summary>
    /// Calls its listeners once a frame; it outlives scene loads.
    /// </summary>
    public class MonoUpdater : SingletonDontDestoryUnity<MonoUpdater>
    {
        public event MonoUpdaterEvent OnUpdate;

        void Update()
        {
            if (OnUpdate != null)
            {
                OnUpdate();
            }
        }
    }
}
