/*
 * Callback contract that receives each RecipleMakeStep passed to AddMakeStep.
 */
namespace RecipleModule {
    public interface IMakeStepObserver {
        void AddMakeStep(RecipleMakeStep step);
    }
}
