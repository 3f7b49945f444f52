//-- Desc : keys of HitCameraMovementTBL (row id = numeric value): how the camera follows a batted ball, lerped by the landing distance
public enum HitCameraMovementDataType
{
	Distance_Lerp_Min = 0,
	Distance_Lerp_Max = 1,
	Cam_Move_X_Min_Dist = 2,
	Cam_Move_X_Max_Dist = 3,
	Cam_Move_Y_Min_Dist = 4,
	Cam_Move_Y_Max_Dist = 5,
	Cam_Move_Z_Min_Dist = 6,
	Cam_Move_Z_Max_Dist = 7,
	Cam_Move_Time_Rate = 8,
	Cam_Move_Time_Min = 9,
	Cam_Move_Time_Delay = 10,
	Cam_Fov_Min_Dist = 11,
	Cam_Fov_Max_Dist = 12,
	Cam_Fov_Time_Rate = 13,
	Cam_Fov_Time_Min = 14,
	Cam_Fov_Time_Delay = 15,
	Cam_Follow_Time_Rate = 16,
	Cam_Follow_Time_Min = 17,
	Cam_Follow_Time_Delay = 18,
	Max = 19
}
