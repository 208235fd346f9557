using System.Collections.ObjectModel;


namespace RecipleModule
{
    /// <summary>
    /// Process-wide single instance that passes manual recommendations on to RecommandRecipleDA.
    /// </summary>
    public class MannelRecommandRecipleManager
    {
        private static MannelRecommandRecipleManager instance = null;
        private static object lockObject = new object();
        private RecommandRecipleDA recommandRecipleDA;
        private MannelRecommandRecipleManager()
        {
            recommandRecipleDA = new RecommandRecipleDA();
        }

        public static MannelRecommandRecipleManager Instance
        {
            get
            {
                // Double-checked lock: the outer test skips locking once the instance exists, and
                // the inner test stops two threads that both passed the first check from creating
                // two instances.
                if (instance == null)
                {
                    lock (lockObject)
                    {
                        if (instance == null)
                        {
                            instance = new MannelRecommandRecipleManager();
                        }
                    }
                }
                return instance;
            }
        }

        public void AddRecommandReciple(Collection<RecipleBook> recommandReciple)
        {
            this.recommandRecipleDA.AddRecommandReciple(recommandReciple);
        }
    }
}
