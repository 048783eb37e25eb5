/*
 * Drives a progress bar form: sets its maximum, counts steps, closes it, and reports timeout.
 */
namespace AlvaRix.Domain;

public interface IProgressBarFormProcessClient
{
    bool IsTimeout { get; }

    void SetMaximum(int maximum);

    void AddCount();

    void CloseForm();
}
