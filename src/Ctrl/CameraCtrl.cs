using FSimClientIF;
using FSimIF;
using System;


namespace SimConnectClient.Ctrl
{
    // ------------------------------------------------------------------------------------------
    //
    // Class to initialize all the camera controls in the simulator
    //

    class CameraCtrl
    {
        // Camera views
        // Chase views
        public static FSimClientRequest ChaseCameraView (CmdMode mode)
        {
            // Modes other than the five chase modes fall through to an empty request, so callers
            // always get a non-null result.
            if (mode == CmdMode.CmdMode_CHASE_CAMERA_NEXT)
                return FSimClientRequest.CommandRequest ("CHASE_VIEW_NEXT", CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_CHASE_CAMERA_PREVIOUS)
                return FSimClientRequest.CommandRequest("CHASE_VIEW_PREV", CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_CHASE_CAMERA_TOGGLE)
                return FSimClientRequest.CommandRequest("CHASE_VIEW_TOGGLE", CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_CHASE_CAMERA_DISTANCE_ADD)
                return FSimClientRequest.CommandRequest("VIEW_CHASE_DISTANCE_ADD", CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_CHASE_CAMERA_DISTANCE_SUB)
                return FSimClientRequest.CommandRequest("VIEW_CHASE_DISTANCE_SUB", CmdTriggerMode.CmdTrigger_MouseClick);

            return new FSimClientRequest();
        }



        // Camera views
        public static FSimClientRequest CameraView(CmdMode mode)
        {
            // Each camera mode maps to exactly one event name. Any other CmdMode returns an empty
            // FSimClientRequest.
            if (mode == CmdMode.CmdMode_CAMERA_NEXT)
                return FSimClientRequest.CommandRequest("NEXT_VIEW", CmdTriggerMode.CmdTrigger_MouseClick);
            
            if (mode == CmdMode.CmdMode_CAMERA_PREVIOUS)
                return FSimClientRequest.CommandRequest(
                    "PREV_VIEW", CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_CAMERA_COCKPIT_FORWARD)
                return FSimClientRequest.CommandRequest(
                        "VIEW_VIRTUAL_COCKPIT_FORWARD", CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_CAMERA_FORWARD)
                return FSimClientRequest.CommandRequest(
                    "VIEW_FORWARD_UP", CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_CAMERA_PANNER_LEFT)
                return FSimClientRequest.CommandRequest(
                        "VIEW_LEFT", CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_CAMERA_PANNER_RIGHT)
                return FSimClientRequest.CommandRequest(
                        "VIEW_RIGHT", CmdTriggerMode.CmdTrigger_MouseClick);

            // CAMERA_REAR sends VIEW_REAR_LEFT, the left-rear view, and not a straight-back view.
            if (mode == CmdMode.CmdMode_CAMERA_REAR)
                return FSimClientRequest.CommandRequest(
                        "VIEW_REAR_LEFT", CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_CAMERA_RESET)
                return FSimClientRequest.CommandRequest(
                   "VIEW_RESET", CmdTriggerMode.CmdTrigger_MouseClick);

            return new FSimClientRequest();
        }

        // Camera views
        public static FSimClientRequest CameraView_selectStart ()
        {
            // This opens camera selection. Follow it with CameraView_select to choose the numbered
            // slot.
            return FSimClientRequest.CommandRequest(
                // Start camera view selection
                "VIEW_CAMERA_SELECT_START",
                CmdTriggerMode.CmdTrigger_MouseClick);
        }

        // Camera views
        public static FSimClientRequest CameraView_select(UInt32 view)
        {
            // Only slots 0 to 9 build an event name, for example 3 gives VIEW_CAMERA_SELECT_3. The
            // type is UInt32, so negative values cannot reach this check, and anything above 9
            // yields an empty request.
            if (view > 9)
                return new FSimClientRequest();

            return FSimClientRequest.CommandRequest(
                string.Format ("VIEW_CAMERA_SELECT_{0}", view), 
                CmdTriggerMode.CmdTrigger_MouseClick);
        }

        // Reset cockpit view
        public static FSimClientRequest CockpitView_reset ()
        {
            return FSimClientRequest.CommandRequest(
                "COCKPIT_RESET", CmdTriggerMode.CmdTrigger_MouseClick);
        }

        // Reset fixed view
        public static FSimClientRequest FixedView_reset() 
        {
            return FSimClientRequest.CommandRequest(
                "CAMERA_FIXED_RESET", CmdTriggerMode.CmdTrigger_MouseClick);
        }

        // Reset external view
        public static FSimClientRequest ExternalView_reset() 
        {
            // The event name is CAMERACHASE_RESET, with no underscore between CAMERA and CHASE.
            return FSimClientRequest.CommandRequest(
                "CAMERACHASE_RESET", CmdTriggerMode.CmdTrigger_MouseClick);
        }

        public static FSimClientRequest CloseView()
        {
            return FSimClientRequest.CommandRequest("CLOSE_VIEW", CmdTriggerMode.CmdTrigger_MouseClick);
        }

        /// <summary>
        /// Set the Pitch View.
        /// The pitch is the angle between the aircraft body and the pan and tilt control axis of the camera. This allows the camera to be fixed to the wing of an aircraft. Or, even on a fixed view, the camera can be panned and tilted without altering the plane of the horizon.
        /// </summary>
        /// <param name="angle">
        /// i_angle
        /// The pan and tilt angle in 1024 unit signed. Positive values point the camera upwards and to the left of the aircraft's nose.
        /// To set the view, first use this inputevent to set the pitch angle, then use the axis_pan_heading inputevent to set the camera heading.
        /// </param>
        /// <returns></returns>
        public static FSimClientRequest AxisPan_Pitch_deg(int angle) 
        {
            // The signed angle goes through FSCmdPara because the command parameter is UInt32, so
            // negative angles are mapped into the unsigned range first.
            return FSimClientRequest.CommandRequest(
                "AXIS_PAN_PITCH", 
                CmdTriggerMode.CmdTrigger_MouseClick,
                CtrlHelp.FSCmdPara(angle));
        }

    }
}
