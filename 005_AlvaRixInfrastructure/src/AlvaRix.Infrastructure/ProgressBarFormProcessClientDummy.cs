/*
 * Implements the progress client with methods that do nothing, so IsTimeout always stays false.
 */
using AlvaRix.Domain;

namespace AlvaRix.Infrastructure;

public class ProgressBarFormProcessClientDummy : IProgressBarFormProcessClient
{
    public bool IsTimeout { get; }

    public void AddCount()
    {
       
    }      

    public void CloseForm()
    {
        
    }

    public void SetMaximum(int maximum)
    {
        
    }
}
