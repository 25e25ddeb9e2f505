/*
 * Declares a component that hands out numbered resources: direct and indirect variables, labels
 * and programs. Each comes from a get_new call, and free calls are declared for direct variables,
 * labels and programs.
 */
namespace Qualevex.RENNETEC
{
    public interface INI7344 : IComponent
    {
        int get_ID(out int get_ID__ID);

        int get_new_dir_var(out int get_new_dir_var__dirvar);

        /// <summary>
        /// An indirect variable is requested against a direct variable number, such as one returned
        /// by get_new_dir_var.
        /// </summary>
        int get_new_indir_var(int dirvar, out int get_new_indir_var__indirvar);

        int get_new_label(out int get_new_label__label);

        int get_new_prog(out int get_new_prog__prog);

        int free_dir_var(int dirvar);

        int free_label(int label);

        int free_prog(int prog);
    }
}
