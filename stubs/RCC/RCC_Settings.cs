// Stand-in for Realistic Car Controller's RCC_Settings: the shared settings, here the behaviour
// type only.
public class RCC_Settings
{
    public enum BehaviorType { Simulator, Racing, SemiArcade, Drift, Fun, Custom }

    static RCC_Settings instance;

    public static RCC_Settings Instance
    {
        get
        {
            if (instance == null)
                instance = new RCC_Settings();
            return instance;
        }
    }

    public BehaviorType behaviorType;
}
