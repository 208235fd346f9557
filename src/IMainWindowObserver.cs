/*
 * Callback contract whose implementers are asked to show Reciple views.
 */
namespace RecipleModule {
    public interface IMainWindowObserver {
        void ShowReciple();
        void ShowRecommandReciple();
    }
}
