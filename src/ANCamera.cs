/*
 * Capture type (thumbnail or full-size photo) and image format (JPG, PNG), each numbered from 0.
 */
using UnityEngine;

public enum AN_CameraCaptureType {
	Thumbnail 	= 0,
	FullSizePhoto  = 1
}

public enum AndroidCameraImageFormat {
	JPG = 0,
	PNG = 1
}
