using System;
using System.Collections.Generic;
using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// The match cameras. Each camera type is a child object of that name holding a Camera.
    /// </summary>
    public class MatchCameraController : MonoBehaviour
    {
        public static MatchCameraController instance;

        public Camera UICamera;
        public bool isInDebugCamMode;

        Dictionary<CameraTypes, MatchCamera> matchCameras = new Dictionary<CameraTypes, MatchCamera>();

        public class MatchCamera
        {
            public Camera camera;
        }

        void Awake()
        {
            instance = this;
        }

        public MatchCamera GetMatchCamera(CameraTypes type)
        {
            MatchCamera matchCamera;
            if (!matchCameras.TryGetValue(type, out matchCamera))
            {
                matchCamera = new MatchCamera { camera = transform.Find(type.ToString()).GetComponent<Camera>() };
                matchCameras[type] = matchCamera;
            }
            return matchCamera;
        }

        /// <summary>
        /// The horizontal field of view, in degrees, of a vertical one at the given aspect.
        /// </summary>
        public static float GetHorizontalFOV(float verticalFOV, float aspect)
        {
            double half = verticalFOV * Math.PI / 360.0;
            return (float)(2.0 * Math.Atan(Math.Tan(half) * aspect) * 180.0 / Math.PI);
        }

        /// <summary>
        /// The vertical field of view, in degrees, of a horizontal one at the given aspect.
        /// </summary>
        public static float GetVertivalFOV(float horizontalFOV, float aspect)
        {
            double half = horizontalFOV * Math.PI / 360.0;
            return (float)(2.0 * Math.Atan(Math.Tan(half) / aspect) * 180.0 / Math.PI);
        }
    }
}
