/*
 * Declares a supervisor that resets every component and loads or saves all configurations under
 * one name.
 */
namespace Qualevex.RENNETEC
{
    public interface ISupervisor : IComponent
    {
        int reset_all_components();
        int load_every_configuration(string name);
        int save_every_configuration(string name);
    }
}
