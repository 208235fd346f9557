/*
 * Callback contract that receives a RecipleBook together with a Reciple.
 */
namespace RecipleModule {
    public interface IRecommandRecipleObserver {
        void AddRecommandReciple(RecipleBook recommandRecipleBook, Reciple reciple);
    }
}
