/*
 * Connects an ISipper component to two command paths. process_command_ifs decodes packed byte
 * commands. Queries among them store their results in _properties at fixed offsets, record the
 * action id and release _action_done_signal; other commands just call the component.
 * process_command handles parsed text commands with indexed parameters and returns a formatted
 * result string. The constructor must set up the name-to-id map and the property offsets before
 * any command arrives, and ids matched by neither path go to the base class.
 */
using System;
using Qualevex.Utilities;

namespace Qualevex.RENNETEC
	{
		public class SipperIFS: ComponentIFS
				{
					/// <summary>
					/// Each field is the byte offset in _properties of one query output, named
					/// after the query and its output. The constructor sets them, and the protected
					/// setters write to them.
					/// </summary>
					int _get_status__statusptr;
					int _system_configured__valptr;
					int _get_plate_type__typeptr;
					int _get_missed_sip_tol__tolptr;
					int _set_position__successptr;
					int _emergency__out_control_idptr;
					int _get_current_positions__xptr;
					int _get_current_positions__yptr;
					int _get_current_positions__zptr;
					int _get_plate_info__plate_configptr;
					int _get_plate_info__wells_xptr;
					int _get_plate_info__wells_yptr;
					int _get_all_plate_configs__plate_configsptr;
					int _at_plate_swap_position__at_positionptr;
					int _get_num_plate_rows__rowsptr;
					int _get_num_plate_cols__colsptr;
					int _is_homed__homedptr;
					int _get_inhibit_state__valueptr;
					
					/// <summary>
					/// Ids 12 to 39 are what both dispatchers compare against. Any id not listed
					/// here falls through to the base class handlers.
					/// </summary>
					private enum ACTIONS
						{
							GET_STATUS=12,
							SYSTEM_CONFIGURED=13,
							HOME=14,
							SET_ACTIVE_PLATE=15,
							SET_PLATE_TYPE=16,
							GET_PLATE_TYPE=17,
							SET_MISSED_SIP_TOL=18,
							GET_MISSED_SIP_TOL=19,
							SET_POSITION=20,
							GOTO_POSITION=21,
							GOTO_POSITION_SAFE=22,
							EMERGENCY=23,
							RESET_ERROR_STATE=24,
							GET_CURRENT_POSITIONS=25,
							SIP=26,
							STOP_ALL_MOTION=27,
							WASH=28,
							GET_PLATE_INFO=29,
							GET_ALL_PLATE_CONFIGS=30,
							RESET_RUN_STATS=31,
							AT_PLATE_SWAP_POSITION=32,
							TWISTER_ARM_CLEAR_OF_STAGE=33,
							GET_NUM_PLATE_ROWS=34,
							GET_NUM_PLATE_COLS=35,
							IS_HOMED=36,
							GET_INHIBIT_STATE=37,
							SAMPLE_INTERFACE_STATES_CHANGED=38,
							LOG_SIP_SENSOR=39}
					;

	/// <summary>
	/// Kept as ISipper, while the base receives the same object, so that the sipper-specific
	/// methods can be called directly.
	/// </summary>
	ISipper _comp;
	
	/// <summary>
	/// Maps every lower-case command name to its ACTIONS id for text lookup. It then carves
	/// consecutive output slots out of _properties, starting from the _offset the base left.
	/// </summary>
	public SipperIFS(string name, ISipper comp): base(name, comp)
					{
						_cmdName2Int["get_status"]=(int)ACTIONS.GET_STATUS;
						_cmdName2Int["system_configured"]=(int)ACTIONS.SYSTEM_CONFIGURED;
						_cmdName2Int["home"]=(int)ACTIONS.HOME;
						_cmdName2Int["set_active_plate"]=(int)ACTIONS.SET_ACTIVE_PLATE;
						_cmdName2Int["set_plate_type"]=(int)ACTIONS.SET_PLATE_TYPE;
						_cmdName2Int["get_plate_type"]=(int)ACTIONS.GET_PLATE_TYPE;
						_cmdName2Int["set_missed_sip_tol"]=(int)ACTIONS.SET_MISSED_SIP_TOL;
						_cmdName2Int["get_missed_sip_tol"]=(int)ACTIONS.GET_MISSED_SIP_TOL;
						_cmdName2Int["set_position"]=(int)ACTIONS.SET_POSITION;
						_cmdName2Int["goto_position"]=(int)ACTIONS.GOTO_POSITION;
						_cmdName2Int["goto_position_safe"]=(int)ACTIONS.GOTO_POSITION_SAFE;
						_cmdName2Int["emergency"]=(int)ACTIONS.EMERGENCY;
						_cmdName2Int["reset_error_state"]=(int)ACTIONS.RESET_ERROR_STATE;
						_cmdName2Int["get_current_positions"]=(int)ACTIONS.GET_CURRENT_POSITIONS;
						_cmdName2Int["sip"]=(int)ACTIONS.SIP;
						_cmdName2Int["stop_all_motion"]=(int)ACTIONS.STOP_ALL_MOTION;
						_cmdName2Int["wash"]=(int)ACTIONS.WASH;
						_cmdName2Int["get_plate_info"]=(int)ACTIONS.GET_PLATE_INFO;
						_cmdName2Int["get_all_plate_configs"]=(int)ACTIONS.GET_ALL_PLATE_CONFIGS;
						_cmdName2Int["reset_run_stats"]=(int)ACTIONS.RESET_RUN_STATS;
						_cmdName2Int["at_plate_swap_position"]=(int)ACTIONS.AT_PLATE_SWAP_POSITION;
						_cmdName2Int["twister_arm_clear_of_stage"]=(int)ACTIONS.TWISTER_ARM_CLEAR_OF_STAGE;
						_cmdName2Int["get_num_plate_rows"]=(int)ACTIONS.GET_NUM_PLATE_ROWS;
						_cmdName2Int["get_num_plate_cols"]=(int)ACTIONS.GET_NUM_PLATE_COLS;
						_cmdName2Int["is_homed"]=(int)ACTIONS.IS_HOMED;
						_cmdName2Int["get_inhibit_state"]=(int)ACTIONS.GET_INHIBIT_STATE;
						_cmdName2Int["sample_interface_states_changed"]=(int)ACTIONS.SAMPLE_INTERFACE_STATES_CHANGED;
						_cmdName2Int["log_sip_sensor"]=(int)ACTIONS.LOG_SIP_SENSOR;
						// With a starting _offset of N and M for MAXSTRLEN, the slots are: status
						// N, val N+4, type N+8, tol N+12, success N+16, control id N+20, x N+24, y
						// N+32, z N+40, plate_config N+48, wells_x N+48+M, wells_y N+52+M,
						// plate_configs N+56+M, at_position N+56+2M, rows N+60+2M, cols N+64+2M,
						// homed N+68+2M and inhibit N+72+2M. This leaves _offset at N+76+2M, and
						// reordering shifts every later slot.
						_get_status__statusptr=_offset;
						_offset+=4;
						_system_configured__valptr=_offset;
						_offset+=4;
						_get_plate_type__typeptr=_offset;
						_offset+=4;
						_get_missed_sip_tol__tolptr=_offset;
						_offset+=4;
						_set_position__successptr=_offset;
						_offset+=4;
						_emergency__out_control_idptr=_offset;
						_offset+=4;
						// The three position outputs are doubles, so each takes 8 bytes instead of
						// 4.
						_get_current_positions__xptr=_offset;
						_offset+=8;
						_get_current_positions__yptr=_offset;
						_offset+=8;
						_get_current_positions__zptr=_offset;
						_offset+=8;
						// String outputs each take a full MAXSTRLEN-byte slot, the same width
						// string inputs use in the byte commands.
						_get_plate_info__plate_configptr=_offset;
						_offset+=ComponentInterface.MAXSTRLEN;
						_get_plate_info__wells_xptr=_offset;
						_offset+=4;
						_get_plate_info__wells_yptr=_offset;
						_offset+=4;
						_get_all_plate_configs__plate_configsptr=_offset;
						_offset+=ComponentInterface.MAXSTRLEN;
						_at_plate_swap_position__at_positionptr=_offset;
						_offset+=4;
						_get_num_plate_rows__rowsptr=_offset;
						_offset+=4;
						_get_num_plate_cols__colsptr=_offset;
						_offset+=4;
						_is_homed__homedptr=_offset;
						_offset+=4;
						_get_inhibit_state__valueptr=_offset;
						_offset+=4;
					    // Stored only after all offsets are assigned. Nothing here uses it until a
					    // command is processed.
					    _comp = comp;
						// Replaces the queue size with 1000000 after the base constructor has run.
						_qsize=1000000;
					}
	

	/// <summary>
	/// Each setter converts one output with BitConverter, which uses the machine's byte order, and
	/// writes it at the slot offset fixed in the constructor. Ints fill 4 bytes.
	/// </summary>
	protected void set_get_status__status(int  get_status__status)
						{
							_properties.Write(_get_status__statusptr, BitConverter.GetBytes(get_status__status));
						}

					protected void set_system_configured__val(int  system_configured__val)
						{
							_properties.Write(_system_configured__valptr, BitConverter.GetBytes(system_configured__val));
						}

					protected void set_get_plate_type__type(int  get_plate_type__type)
						{
							_properties.Write(_get_plate_type__typeptr, BitConverter.GetBytes(get_plate_type__type));
						}

					protected void set_get_missed_sip_tol__tol(int  get_missed_sip_tol__tol)
						{
							_properties.Write(_get_missed_sip_tol__tolptr, BitConverter.GetBytes(get_missed_sip_tol__tol));
						}

					protected void set_set_position__success(int  set_position__success)
						{
							_properties.Write(_set_position__successptr, BitConverter.GetBytes(set_position__success));
						}

					protected void set_emergency__out_control_id(int  emergency__out_control_id)
						{
							_properties.Write(_emergency__out_control_idptr, BitConverter.GetBytes(emergency__out_control_id));
						}

					/// <summary>
					/// The position setters write 8-byte doubles into the wider slots reserved for
					/// x, y and z.
					/// </summary>
					protected void set_get_current_positions__x(double  get_current_positions__x)
						{
							_properties.Write(_get_current_positions__xptr, BitConverter.GetBytes(get_current_positions__x));
						}

					protected void set_get_current_positions__y(double  get_current_positions__y)
						{
							_properties.Write(_get_current_positions__yptr, BitConverter.GetBytes(get_current_positions__y));
						}

					protected void set_get_current_positions__z(double  get_current_positions__z)
						{
							_properties.Write(_get_current_positions__zptr, BitConverter.GetBytes(get_current_positions__z));
						}

					/// <summary>
					/// String results go through BitRoutines.GetBytes rather than BitConverter and
					/// land at the start of their MAXSTRLEN-byte slot.
					/// </summary>
					protected void set_get_plate_info__plate_config(string  get_plate_info__plate_config)
						{
							_properties.Write(_get_plate_info__plate_configptr, BitRoutines.GetBytes(get_plate_info__plate_config));
						}

					protected void set_get_plate_info__wells_x(int  get_plate_info__wells_x)
						{
							_properties.Write(_get_plate_info__wells_xptr, BitConverter.GetBytes(get_plate_info__wells_x));
						}

					protected void set_get_plate_info__wells_y(int  get_plate_info__wells_y)
						{
							_properties.Write(_get_plate_info__wells_yptr, BitConverter.GetBytes(get_plate_info__wells_y));
						}

					protected void set_get_all_plate_configs__plate_configs(string  get_all_plate_configs__plate_configs)
						{
							_properties.Write(_get_all_plate_configs__plate_configsptr, BitRoutines.GetBytes(get_all_plate_configs__plate_configs));
						}

					protected void set_at_plate_swap_position__at_position(int  at_plate_swap_position__at_position)
						{
							_properties.Write(_at_plate_swap_position__at_positionptr, BitConverter.GetBytes(at_plate_swap_position__at_position));
						}

					protected void set_get_num_plate_rows__rows(int  get_num_plate_rows__rows)
						{
							_properties.Write(_get_num_plate_rows__rowsptr, BitConverter.GetBytes(get_num_plate_rows__rows));
						}

					protected void set_get_num_plate_cols__cols(int  get_num_plate_cols__cols)
						{
							_properties.Write(_get_num_plate_cols__colsptr, BitConverter.GetBytes(get_num_plate_cols__cols));
						}

					protected void set_is_homed__homed(int  is_homed__homed)
						{
							_properties.Write(_is_homed__homedptr, BitConverter.GetBytes(is_homed__homed));
						}

					protected void set_get_inhibit_state__value(int  get_inhibit_state__value)
						{
							_properties.Write(_get_inhibit_state__valueptr, BitConverter.GetBytes(get_inhibit_state__value));
						}

					/// <summary>
					/// Every byte command carries its id in bytes 2 and 3, and its payload starts
					/// at byte 4. Query commands put their inputs first, then a 4-byte action id,
					/// and answer through _properties and _action_done_signal. Action commands
					/// carry only inputs and send no completion signal.
					/// </summary>
					protected override void process_command_ifs(byte[] cmd)
						{
							// The id is read little-endian. For example, bytes 2 and 3 equal to
							// 0x1A and 0x00 give 26, which is SIP.
							short cmdId=(short)((cmd[3]<<8)+cmd[2]);
							// This is the pattern for every no-input query. The component is
							// called first, the action id is read from byte 4, then the output is
							// stored and the action id recorded.
							if (cmdId==(short)ACTIONS.GET_STATUS)
								{
									int idx=4;
									int out_status;
									_comp.get_status(out out_status);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_get_status__status(out_status);
									SetPropertyActionId(actionId);
									// Released last, after the output and the action id are
									// stored, so the signal comes only once the result is in
									// place.
									_action_done_signal.Release();
									return;
								}
							if (cmdId==(short)ACTIONS.SYSTEM_CONFIGURED)
								{
									int idx=4;
									int out_val;
									_comp.system_configured(out out_val);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_system_configured__val(out_val);
									SetPropertyActionId(actionId);
									_action_done_signal.Release();
									return;
								}
							// Commands with no payload just call the component. No action id is
							// read, and no done signal is released.
							if (cmdId==(short)ACTIONS.HOME)
								{
									_comp.home();
									return;
								}
							// The plate name is read from a fixed MAXSTRLEN-byte field starting at
							// byte 4.
							if (cmdId==(short)ACTIONS.SET_ACTIVE_PLATE)
								{
									int idx=4;
									var plate_name=BitRoutines.GetString(cmd, idx, ComponentInterface.MAXSTRLEN);
									idx+=ComponentInterface.MAXSTRLEN;
									_comp.set_active_plate(plate_name);
									return;
								}
							// The name field comes first, so the int type sits at byte
							// 4+MAXSTRLEN.
							if (cmdId==(short)ACTIONS.SET_PLATE_TYPE)
								{
									int idx=4;
									var plate_name=BitRoutines.GetString(cmd, idx, ComponentInterface.MAXSTRLEN);
									idx+=ComponentInterface.MAXSTRLEN;
									int type=0;
									BitRoutines.Memcpy(ref type, cmd, idx);
									idx+=4;
									_comp.set_plate_type(plate_name, type);
									return;
								}
							// A query with an input: the name fills bytes 4 to 3+MAXSTRLEN, so the
							// action id is read at 4+MAXSTRLEN, not at 4.
							if (cmdId==(short)ACTIONS.GET_PLATE_TYPE)
								{
									int idx=4;
									var plate_name=BitRoutines.GetString(cmd, idx, ComponentInterface.MAXSTRLEN);
									idx+=ComponentInterface.MAXSTRLEN;
									int out_type;
									_comp.get_plate_type(plate_name, out out_type);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_get_plate_type__type(out_type);
									SetPropertyActionId(actionId);
									_action_done_signal.Release();
									return;
								}
							// A single 4-byte int tolerance at byte 4, with no reply.
							if (cmdId==(short)ACTIONS.SET_MISSED_SIP_TOL)
								{
									int idx=4;
									int tol=0;
									BitRoutines.Memcpy(ref tol, cmd, idx);
									idx+=4;
									_comp.set_missed_sip_tol(tol);
									return;
								}
							if (cmdId==(short)ACTIONS.GET_MISSED_SIP_TOL)
								{
									int idx=4;
									int out_tol;
									_comp.get_missed_sip_tol(out out_tol);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_get_missed_sip_tol__tol(out_tol);
									SetPropertyActionId(actionId);
									_action_done_signal.Release();
									return;
								}
							// The name is at 4, pos_id at 4+MAXSTRLEN and the action id at
							// 8+MAXSTRLEN. The component's success value goes to its slot before
							// the done signal.
							if (cmdId==(short)ACTIONS.SET_POSITION)
								{
									int idx=4;
									var name=BitRoutines.GetString(cmd, idx, ComponentInterface.MAXSTRLEN);
									idx+=ComponentInterface.MAXSTRLEN;
									int pos_id=0;
									BitRoutines.Memcpy(ref pos_id, cmd, idx);
									idx+=4;
									int out_success;
									_comp.set_position(name, pos_id, out out_success);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_set_position__success(out_success);
									SetPropertyActionId(actionId);
									_action_done_signal.Release();
									return;
								}
							// pos_id is a 4-byte int at byte 4. GOTO_POSITION_SAFE below uses the
							// same layout and differs only in the component method called.
							if (cmdId==(short)ACTIONS.GOTO_POSITION)
								{
									int idx=4;
									int pos_id=0;
									BitRoutines.Memcpy(ref pos_id, cmd, idx);
									idx+=4;
									_comp.goto_position(pos_id);
									return;
								}
							if (cmdId==(short)ACTIONS.GOTO_POSITION_SAFE)
								{
									int idx=4;
									int pos_id=0;
									BitRoutines.Memcpy(ref pos_id, cmd, idx);
									idx+=4;
									_comp.goto_position_safe(pos_id);
									return;
								}
							// in_control_id is at byte 4 and the action id at byte 8. The returned
							// control id is stored before the signal.
							if (cmdId==(short)ACTIONS.EMERGENCY)
								{
									int idx=4;
									int in_control_id=0;
									BitRoutines.Memcpy(ref in_control_id, cmd, idx);
									idx+=4;
									int out_control_id;
									_comp.emergency(in_control_id, out out_control_id);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_emergency__out_control_id(out_control_id);
									SetPropertyActionId(actionId);
									_action_done_signal.Release();
									return;
								}
							if (cmdId==(short)ACTIONS.RESET_ERROR_STATE)
								{
									_comp.reset_error_state();
									return;
								}
							// Three outputs are written to three 8-byte slots, all before
							// SetPropertyActionId and the signal, so no partial set is signalled.
							if (cmdId==(short)ACTIONS.GET_CURRENT_POSITIONS)
								{
									int idx=4;
									double out_x;
									double out_y;
									double out_z;
									_comp.get_current_positions(out out_x, out out_y, out out_z);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_get_current_positions__x(out_x);
									set_get_current_positions__y(out_y);
									set_get_current_positions__z(out_z);
									SetPropertyActionId(actionId);
									_action_done_signal.Release();
									return;
								}
							// The decoded fields go to sip in the order they are read, and no
							// reply is signalled.
							if (cmdId==(short)ACTIONS.SIP)
								{
									int idx=4;
									// Layout is the plate name (MAXSTRLEN), seq_num, x, y (4 bytes each),
									// height (8 bytes, a double), aq_wash_t and org_wash_t (4 bytes each).
									// That is 28 bytes after the name, so the message is
									// 32+MAXSTRLEN bytes in total.
									var plate=BitRoutines.GetString(cmd, idx, ComponentInterface.MAXSTRLEN);
									idx+=ComponentInterface.MAXSTRLEN;
									int seq_num=0;
									BitRoutines.Memcpy(ref seq_num, cmd, idx);
									idx+=4;
									int x=0;
									BitRoutines.Memcpy(ref x, cmd, idx);
									idx+=4;
									int y=0;
									BitRoutines.Memcpy(ref y, cmd, idx);
									idx+=4;
									double height=0;
									// height is the only 8-byte field in this message, and it is read
									// as a double.
									BitRoutines.Memcpy(ref height, cmd, idx);
									idx+=8;
									int aq_wash_t=0;
									BitRoutines.Memcpy(ref aq_wash_t, cmd, idx);
									idx+=4;
									int org_wash_t=0;
									BitRoutines.Memcpy(ref org_wash_t, cmd, idx);
									idx+=4;
									_comp.sip(plate, seq_num, x, y, height, aq_wash_t, org_wash_t);
									return;
								}
							if (cmdId==(short)ACTIONS.STOP_ALL_MOTION)
								{
									_comp.stop_all_motion();
									return;
								}
							// Both wash times are passed straight to the component.
							if (cmdId==(short)ACTIONS.WASH)
								{
									int idx=4;
									int aq_wash_t=0;
									// aq_wash_t then org_wash_t, each a 4-byte int, at bytes 4 and 8.
									BitRoutines.Memcpy(ref aq_wash_t, cmd, idx);
									idx+=4;
									int org_wash_t=0;
									BitRoutines.Memcpy(ref org_wash_t, cmd, idx);
									idx+=4;
									_comp.wash(aq_wash_t, org_wash_t);
									return;
								}
							// One call yields a string and two ints. The action id is at byte 4
							// because the query takes no inputs.
							if (cmdId==(short)ACTIONS.GET_PLATE_INFO)
								{
									int idx=4;
									string out_plate_config;
									int out_wells_x;
									int out_wells_y;
									_comp.get_plate_info(out out_plate_config, out out_wells_x, out out_wells_y);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_get_plate_info__plate_config(out_plate_config);
									set_get_plate_info__wells_x(out_wells_x);
									set_get_plate_info__wells_y(out_wells_y);
									SetPropertyActionId(actionId);
									_action_done_signal.Release();
									return;
								}
							// The combined configuration string is written into a single
							// MAXSTRLEN-byte slot.
							if (cmdId==(short)ACTIONS.GET_ALL_PLATE_CONFIGS)
								{
									int idx=4;
									string out_plate_configs;
									_comp.get_all_plate_configs(out out_plate_configs);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_get_all_plate_configs__plate_configs(out_plate_configs);
									SetPropertyActionId(actionId);
									_action_done_signal.Release();
									return;
								}
							if (cmdId==(short)ACTIONS.RESET_RUN_STATS)
								{
									_comp.reset_run_stats();
									return;
								}
							// Same no-input query pattern; the result is an int written to its own
							// slot.
							if (cmdId==(short)ACTIONS.AT_PLATE_SWAP_POSITION)
								{
									int idx=4;
									int out_at_position;
									_comp.at_plate_swap_position(out out_at_position);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_at_plate_swap_position__at_position(out_at_position);
									SetPropertyActionId(actionId);
									_action_done_signal.Release();
									return;
								}
							// Reads one 4-byte int at byte 4 and passes it on without a reply.
							if (cmdId==(short)ACTIONS.TWISTER_ARM_CLEAR_OF_STAGE)
								{
									int idx=4;
									int arm_clear=0;
									BitRoutines.Memcpy(ref arm_clear, cmd, idx);
									idx+=8;
									_comp.twister_arm_clear_of_stage(arm_clear);
									return;
								}
							// GET_NUM_PLATE_ROWS and GET_NUM_PLATE_COLS follow the same no-input
							// query pattern, each with its own slot.
							if (cmdId==(short)ACTIONS.GET_NUM_PLATE_ROWS)
								{
									int idx=4;
									int out_rows;
									_comp.get_num_plate_rows(out out_rows);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_get_num_plate_rows__rows(out_rows);
									SetPropertyActionId(actionId);
									_action_done_signal.Release();
									return;
								}
							if (cmdId==(short)ACTIONS.GET_NUM_PLATE_COLS)
								{
									int idx=4;
									int out_cols;
									_comp.get_num_plate_cols(out out_cols);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_get_num_plate_cols__cols(out_cols);
									SetPropertyActionId(actionId);
									_action_done_signal.Release();
									return;
								}
							// IS_HOMED reports as an int, not a bool, in a 4-byte slot.
							if (cmdId==(short)ACTIONS.IS_HOMED)
								{
									int idx=4;
									int out_homed;
									_comp.is_homed(out out_homed);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_is_homed__homed(out_homed);
									SetPropertyActionId(actionId);
									_action_done_signal.Release();
									return;
								}
							// Same pattern: the action id is at byte 4, and the value goes to the
							// last slot the constructor assigned.
							if (cmdId==(short)ACTIONS.GET_INHIBIT_STATE)
								{
									int idx=4;
									int out_value;
									_comp.get_inhibit_state(out out_value);
									int actionId=0;
									BitRoutines.Memcpy(ref actionId, cmd, idx);
									idx+=4;
									set_get_inhibit_state__value(out_value);
									SetPropertyActionId(actionId);
									_action_done_signal.Release();
									return;
								}
							// A notification with no payload and no reply.
							if (cmdId==(short)ACTIONS.SAMPLE_INTERFACE_STATES_CHANGED)
								{
									_comp.sample_interface_states_changed();
									return;
								}
							// onoff is a 4-byte int at byte 4, passed through unchanged.
							if (cmdId==(short)ACTIONS.LOG_SIP_SENSOR)
								{
									int idx=4;
									int onoff=0;
									BitRoutines.Memcpy(ref onoff, cmd, idx);
									idx+=4;
									_comp.log_sip_sensor(onoff);
									return;
								}
							// Reached only when no sipper id matched. Every matched branch returns
							// before this line.
							base.process_command_ifs(cmd);
						}

	/// <summary>
	/// Handles text commands whose CmdId came from the name map. Inputs come from cmd.Params by
	/// position, and queries return their outputs in a formatted string. Unlike
	/// process_command_ifs, it writes nothing to _properties and releases no signal; commands
	/// without outputs return an empty string.
	/// </summary>
	public override string process_command(Command cmd)
						{
							string ret="";
							switch(cmd.CmdId)
								{
									case (int) ACTIONS.GET_STATUS:
									{
										int out_status;
										_comp.get_status(out out_status);
										// Replies take the form interface name, command name, then
										// each value as <name>=value. For example, status 3 gives
										// "<IFName> get_status <status>=3".
										ret=IFName+" get_status <status>="+out_status;
										break;
									}
									case (int) ACTIONS.SYSTEM_CONFIGURED:
									{
										int out_val;
										_comp.system_configured(out out_val);
										ret=IFName+" system_configured <val>="+out_val;
										break;
									}
									case (int) ACTIONS.HOME:
									{
										_comp.home();
										break;
									}
									case (int) ACTIONS.SET_ACTIVE_PLATE:
									{
										// Params[0] is read as a string here. Its position must
										// match the order the component method expects.
										_comp.set_active_plate(cmd.Params[0].Str);
										break;
									}
									case (int) ACTIONS.SET_PLATE_TYPE:
									{
										_comp.set_plate_type(cmd.Params[0].Str,cmd.Params[1].Int);
										break;
									}
									case (int) ACTIONS.GET_PLATE_TYPE:
									{
										int out_type;
										_comp.get_plate_type(cmd.Params[0].Str, out out_type);
										// Inputs are echoed in the reply, with string values
										// wrapped in double quotes.
										ret=IFName+" get_plate_type <plateName>=\""+cmd.Params[0].Str+"\" <type>="+out_type;
										break;
									}
									case (int) ACTIONS.SET_MISSED_SIP_TOL:
									{
										_comp.set_missed_sip_tol(cmd.Params[0].Int);
										break;
									}
									case (int) ACTIONS.GET_MISSED_SIP_TOL:
									{
										int out_tol;
										_comp.get_missed_sip_tol(out out_tol);
										ret=IFName+" get_missed_sip_tol <tol>="+out_tol;
										break;
									}
									case (int) ACTIONS.SET_POSITION:
									{
										int out_success;
										_comp.set_position(cmd.Params[0].Str,cmd.Params[1].Int, out out_success);
										ret=IFName+" set_position <name>=\""+cmd.Params[0].Str+"\" <pos_id>="+cmd.Params[1].Int+" <success>="+out_success;
										break;
									}
									case (int) ACTIONS.GOTO_POSITION:
									{
										_comp.goto_position(cmd.Params[0].Int);
										break;
									}
									case (int) ACTIONS.GOTO_POSITION_SAFE:
									{
										_comp.goto_position_safe(cmd.Params[0].Int);
										break;
									}
									case (int) ACTIONS.EMERGENCY:
									{
										int out_control_id;
										_comp.emergency(cmd.Params[0].Int, out out_control_id);
										ret=IFName+" emergency <in_control_id>="+cmd.Params[0].Int+" <out_control_id>="+out_control_id;
										break;
									}
									case (int) ACTIONS.RESET_ERROR_STATE:
									{
										_comp.reset_error_state();
										break;
									}
									case (int) ACTIONS.GET_CURRENT_POSITIONS:
									{
										double out_x;
										double out_y;
										double out_z;
										_comp.get_current_positions(out out_x, out out_y, out out_z);
										ret=IFName+" get_current_positions <x>="+out_x+" <y>="+out_y+" <z>="+out_z;
										break;
									}
									case (int) ACTIONS.SIP:
									{
										// Seven parameters in the same order as the byte layout.
										// Index 4 is read as Real because height is a double, and
										// the rest are ints apart from the plate name.
										_comp.sip(cmd.Params[0].Str,cmd.Params[1].Int,cmd.Params[2].Int,cmd.Params[3].Int,cmd.Params[4].Real,cmd.Params[5].Int,cmd.Params[6].Int);
										break;
									}
									case (int) ACTIONS.STOP_ALL_MOTION:
									{
										_comp.stop_all_motion();
										break;
									}
									case (int) ACTIONS.WASH:
									{
										_comp.wash(cmd.Params[0].Int,cmd.Params[1].Int);
										break;
									}
									case (int) ACTIONS.GET_PLATE_INFO:
									{
										string out_plate_config;
										int out_wells_x;
										int out_wells_y;
										_comp.get_plate_info(out out_plate_config, out out_wells_x, out out_wells_y);
										// The config string is quoted, while the well counts are
										// not.
										ret=IFName+" get_plate_info <plate_config>=\""+out_plate_config+"\" <wells_x>="+out_wells_x+" <wells_y>="+out_wells_y;
										break;
									}
									case (int) ACTIONS.GET_ALL_PLATE_CONFIGS:
									{
										string out_plate_configs;
										_comp.get_all_plate_configs(out out_plate_configs);
										ret=IFName+" get_all_plate_configs <plate_configs>=\""+out_plate_configs+"\"";
										break;
									}
									case (int) ACTIONS.RESET_RUN_STATS:
									{
										_comp.reset_run_stats();
										break;
									}
									case (int) ACTIONS.AT_PLATE_SWAP_POSITION:
									{
										int out_at_position;
										_comp.at_plate_swap_position(out out_at_position);
										ret=IFName+" at_plate_swap_position <at_position>="+out_at_position;
										break;
									}
									case (int) ACTIONS.TWISTER_ARM_CLEAR_OF_STAGE:
									{
										_comp.twister_arm_clear_of_stage(cmd.Params[0].Int);
										break;
									}
									case (int) ACTIONS.GET_NUM_PLATE_ROWS:
									{
										int out_rows;
										_comp.get_num_plate_rows(out out_rows);
										ret=IFName+" get_num_plate_rows <rows>="+out_rows;
										break;
									}
									case (int) ACTIONS.GET_NUM_PLATE_COLS:
									{
										int out_cols;
										_comp.get_num_plate_cols(out out_cols);
										ret=IFName+" get_num_plate_cols <cols>="+out_cols;
										break;
									}
									case (int) ACTIONS.IS_HOMED:
									{
										int out_homed;
										_comp.is_homed(out out_homed);
										ret=IFName+" is_homed <homed>="+out_homed;
										break;
									}
									case (int) ACTIONS.GET_INHIBIT_STATE:
									{
										int out_value;
										_comp.get_inhibit_state(out out_value);
										ret=IFName+" get_inhibit_state <value>="+out_value;
										break;
									}
									case (int) ACTIONS.SAMPLE_INTERFACE_STATES_CHANGED:
									{
										_comp.sample_interface_states_changed();
										break;
									}
									case (int) ACTIONS.LOG_SIP_SENSOR:
									{
										_comp.log_sip_sensor(cmd.Params[0].Int);
										break;
									}
									// Ids outside the sipper set are passed to the base handler,
									// whose string becomes the result.
									default:
										ret=base.process_command(cmd);
										break;
								}
							// Empty unless a query case or the base handler set a reply.
							return (ret);
						}
				}
		}
