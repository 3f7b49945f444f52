/// <summary>
/// Empty placeholder class with no state and no behavior so far.
/// </summary>
public class CoachManager
{
    public CoachManager()
    {
      
    }
}
