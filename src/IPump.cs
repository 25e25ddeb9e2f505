/*
 * Declares a pump component that keeps commanded and actual readings apart for composition, flow
 * rate and pressure. It also carries minimum and maximum pressure limits, a resettable maximum
 * recorded pressure, mode, type and on/off status. Composition is given as three channel values b,
 * c and d, matching the CHANNELS enum below.
 */
namespace Qualevex.RENNETEC
{
    public interface IPump : IComponent
    {
        int get_pump_type(out int get_pump_type__t);

        int set_composition(double b, double c, double d);

        int get_cmd_composition(out double get_cmd_composition__b, out double get_cmd_composition__c, out double get_cmd_composition__d);

        int get_act_composition(out double get_act_composition__b, out double get_act_composition__c, out double get_act_composition__d);

        int get_mode(out int get_mode__m);

        int get_status(out int get_status__s);

        int turn_on(int on);

        int reset_pump();

        int set_cmd_flow_rate(double f);

        int get_cmd_flow_rate(out double get_cmd_flow_rate__f);

        int get_act_flow_rate(out double get_act_flow_rate__f);

        int set_cmd_pressure(double P);

        int get_cmd_pressure(out double get_cmd_pressure__p);

        int get_act_pressure(out double get_act_pressure__d);

        /// <summary>
        /// The recorded maximum is separate from the limit set by set_max_pressure and is cleared
        /// by reset_max_recorded_pressure.
        /// </summary>
        int get_max_recorded_pressure(out double get_max_recorded_pressure__P);

        int reset_max_recorded_pressure();

        int set_max_pressure(double p);

        int get_max_pressure(out double get_max_pressure__p);

        int set_min_pressure(double p);

        int get_min_pressure(out double get_min_pressure__p);
    }

    namespace IPump_ENUMS
    {
        /// <summary>
        /// MODES starts at 1, so a mode value of 0 matches none of its members.
        /// </summary>
        public enum MODES { PRESSURE_SOURCE = 1, FLOW_SOURCE = 2, BIMODAL = 3 };
        /// <summary>
        /// With default numbering, UNKNOWN is 0, ISOCRATIC 1, QUATERNARY 2 and BINARY 3.
        /// </summary>
        public enum TYPES { UNKNOWN, ISOCRATIC, QUATERNARY, BINARY };
        public enum STATUS { OFF = 0, ON = 1, ERR = 2 };
        /// <summary>
        /// Indexes 0 to 2 follow the b, c, d order used by the composition methods.
        /// </summary>
        public enum CHANNELS { B = 0, C = 1, D = 2 };
    }
}
