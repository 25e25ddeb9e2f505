using System.Linq;

namespace Qualevex.RENNETEC
{
    /// <summary>
    /// Mass Spectrometer interface for OS data collection and processing software
    /// </summary>
    public interface IMassSpec : IComponent
    {
        /// <summary>
        /// Connect to the OS machine REM connection
        /// </summary>
        /// <param name="ipaddr">The IP address of the OS machine</param>
        /// <param name="port">The REM port number on the OS machine</param>
        int connect_rem_server(string ipaddr, int port);

        /// <summary>
        /// Connect to the OS machine in-control connection
        /// </summary>
        /// <param name="ipaddr">The IP address of the OS machine</param>
        /// <param name="port">The port number on the OS machine that supports the in-control connection</param>
        int connect_mass_spec(string ipaddr, int port);
        
        /// <summary>
        /// Get the OS machine name
        /// </summary>
        /// <param name="get_instrument_name__name">OS instrument name</param>
        /// <returns>Error code</returns>
        int get_instrument_name(out string get_instrument_name__name);
        
        /// <summary>
        /// Disconnect from the OS machine
        /// </summary>
        /// <returns>Error code</returns>
        int disconnect();

        /// <summary>
        /// Determine if connected to the OS.
        /// </summary>
        /// <param name="is_connected_rem_server__connected">Connected = 1, Not-Connected = 0</param>
        /// <returns>Error code</returns>
        int is_connected_rem_server(out int is_connected_rem_server__connected);

        /// <summary>
        /// Determine if connected to the OS.
        /// </summary>
        /// <param name="is_connected_mass_spec__connected">Connected = 1, Not-Connected = 0</param>
        /// <returns>Error code</returns>
        int is_connected_mass_spec(out int is_connected_mass_spec__connected);

        /// <summary>
        /// Set the OS to the equilibiration state
        /// </summary>
        /// <returns>1 if success, 0 if failure</returns>
        int equilibrate();

        /// <summary>
        /// Return an estimate of the time for the OS instrument to equilibrate
        /// </summary>
        /// <param name="max_equilibrate_time__sec">Max elapsed equilibration time in seconds</param>
        /// <returns>1 if success, else 0 if failure</returns>
        int max_equilibrate_time(out int max_equilibrate_time__sec);

        /// <summary>
        /// Start OS data acquisition
        /// </summary>
        /// <param name="start_acq__max_delay">Maximum delay before the start of mass spec acquisition command is ack'ed by the mass spec program</param>
        /// <returns>1 if success, else 0 if failure</returns>
        int start_acq(out double start_acq__max_delay);

        /// <summary>
        /// Stop Mass Spec acquisition
        /// </summary>
        /// <returns>1 if success, else 0 if failure</returns>
        int stop_acq();

        /// <summary>
        /// Determine the status of the most recent MS data acquisition
        /// </summary>
        /// <param name="get_acq_status__status">ACQSTATUS: EQU, IDL, ACQ</param>
        /// <returns>Error code</returns>
        int get_acq_status(out int get_acq_status__status);

        /// <summary>
        /// Set the sample info which will be associated with the next OS acquisition
        /// </summary>
        /// <param name="batch_id">Batch ID associated with the next OS acquisition</param>
        /// <param name="seq_name">Sequence ID associated with the next OS acquisition</param>
        /// <param name="method_name">Method name associated with the next OS acquisition</param>
        int set_sample(string batch_id, string seq_name, string method_name);

        /// <summary>
        /// Stop Mass Spec data files from being recorded to disk
        /// </summary>
        /// <returns>Error code</returns>
        int standby();
    }

    namespace IMassSpec_ENUMS
    {
        /// <summary>
        /// Mass Spectrometer data acquisition status
        /// </summary>
        public enum ACQSTATUS { EQU = 1, IDL = 2, ACQ = 3, STD = 4 };
    }
}
