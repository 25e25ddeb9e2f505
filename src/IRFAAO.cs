/*
 * Extends the mass spectrometer contract with setting a project name and writing XIC data to a
 * named file.
 */
namespace Qualevex.RENNETEC
{
    public interface IRFAAO : IMassSpec
    {
        int set_project(string name);

        int WriteXICData(string file_name);
    }
}
