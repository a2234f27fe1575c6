/// <summary>
/// Interface with a single ResetForCheckpoint method for implementers to define.
/// </summary>
public interface ResettableForCheckpoint
{
    void ResetForCheckpoint();
}
