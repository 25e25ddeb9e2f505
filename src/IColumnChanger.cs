/*
 * Declares a column-switching component on top of the shared component contract. It covers column
 * selection, per-column type and sample counters, a sample limit, pressure limits, homing and
 * rotor position. Every member returns an int and passes values back through out parameters named
 * after the method.
 */
namespace Qualevex.RENNETEC
{
    public interface IColumnChanger : IComponent
    {
        int device_present(out int device_present__bval);
        int get_capacity(out int get_capacity__num);
        int get_current_column(out int get_current_column__num);
        int set_current_column(int num);
        int get_column_type(int num, out string get_column_type__col_type);
        int set_column_type(int num, string col_type);
        int get_sample_count(int num, out int get_sample_count__num_samples);
        int get_sample_limit(out int get_sample_limit__limit);
        int get_auto_column_switch(out int get_auto_column_switch__i);
        int set_auto_column_switch(int i);
        /// <summary>
        /// The two limits travel as a pair, p1 then p3, in the same order as set_pres_limits takes
        /// them.
        /// </summary>
        int get_pres_limits(out double get_pres_limits__p1_lim, out double get_pres_limits__p3_lim);
        int set_pres_limits(double p1_lim, double p3_lim);
        int increment_sample_count();
        int reset_sample_count(int num);
        int set_sample_count(int num, int count);
        int home();
        int homed(out int homed__i);
        int is_busy(out int is_busy__i);
        int get_rotor_position(out int get_rotor_position__steps);
    }
}
