/*
 * Sets up and runs the driving scene. Awake starts the run through GameManager, activates the
 * level object, spawns the selected vehicle prefab at the StartPosition tag, tunes its controller
 * from the vehicle's stats, attaches weather effects and points the camera at the vehicle. Update
 * turns the damage flag into a death, runs the countdown, mutes audio while paused, publishes
 * speed, gear and rpm through Registry and handles buttons. FixedUpdate turns InputManager axes
 * into throttle, brake, steering and handbrake.
 */
using UnityEngine;
using System;

public class GameScript : MonoBehaviour
{
    /// <summary>
    /// Assigned in the inspector; its target is the spawned vehicle until the game finishes.
    /// </summary>
    public EVP.VehicleCameraController cameraController;

    EVP.VehicleController currentVehicleController;
    EVP.VehicleAudio currentVehicleAudio;
    EVP.VehicleDamage currentVehicleDamage;

    void Awake()
    {
        // Must run first, because the level, the handler and the selected vehicle used below are
        // all settled there.
        GameManager.instance.awakeGame();

        try
        {
            // Activates the first child of the object named "Levels" plus the vehicle name; if no
            // such object exists, Find returns null and the exception is only logged.
            GameObject.Find("Levels" + Registry.getSelectedVehicle()).transform.GetChild(0).gameObject.SetActive(true);
        }
        catch (Exception ex)
        {
            Debug.LogError("Level object not created in editor " + ex.ToString());
        }

        Transform vehicle;

        // The prefab path is built from the vehicle name, so each vehicle needs a prefab under
        // Resources/Vehicles with exactly that name.
        UnityEngine.Object vehicleAsset = Resources.Load("Vehicles/" + Registry.getSelectedVehicle());
        var vehicleInstance = (GameObject)Instantiate(vehicleAsset);
        vehicle = vehicleInstance.transform;


        Transform spawnPoint = GameObject.FindGameObjectWithTag("StartPosition").transform;

        // Spawns 0.2 units above the spawn point.
        vehicle.position = spawnPoint.position + Vector3.up * 0.2f;
        vehicle.rotation = spawnPoint.rotation;

        currentVehicleController = vehicle.GetComponent<EVP.VehicleController>();
        currentVehicleAudio = vehicle.GetComponent<EVP.VehicleAudio>();
        currentVehicleDamage = vehicle.GetComponent<EVP.VehicleDamage>();

        cameraController.target = vehicle;

        // Needs the components fetched just above.
        setupVehicleParams();

        if (GameManager.instance.getCurrentLevel().scene == "winter")
        {
            UnityEngine.Object particleAsset = Resources.Load("Weather/Snow");
            var particleInstance = (GameObject)Instantiate(particleAsset);
            particleInstance.transform.parent = vehicleInstance.transform;
            // A fresh instance's world position and rotation come from the prefab, so they are
            // reused as the offset from the vehicle.
            particleInstance.transform.localPosition = particleInstance.transform.position;
            particleInstance.transform.localRotation = particleInstance.transform.rotation;

            particleAsset = Resources.Load("Weather/SnowWind");
            particleInstance = (GameObject)Instantiate(particleAsset);
            particleInstance.transform.parent = vehicleInstance.transform;
            particleInstance.transform.localPosition = particleInstance.transform.position;
            particleInstance.transform.localRotation = particleInstance.transform.rotation;
        }
        else if (GameManager.instance.getCurrentLevel().scene == "mountains")
        {
            UnityEngine.Object particleAsset = Resources.Load("Weather/Rain");
            var particleInstance = (GameObject)Instantiate(particleAsset);
            particleInstance.transform.parent = vehicleInstance.transform;
            particleInstance.transform.localPosition = particleInstance.transform.position;
            particleInstance.transform.localRotation = particleInstance.transform.rotation;
        }

        cameraController.transform.position = vehicle.position;

        vehicleInstance.SetActive(true);
        cameraController.gameObject.SetActive(true);

        // Resets the camera twice, once almost at once and once after 0.1 s.
        Invoke("afterInitActions", 0.001f);
        Invoke("afterInitActions", 0.1f);
    }

    /// <summary>
    /// Maps the vehicle stats onto controller settings. For example, brakes 0.5 give a brake force
    /// of 4000 and turn brake assist on; engine 1 gives 3000 + 3300 + 800 = 7100; speed 1 gives 70
    /// forward and 25 reverse; controls 1 lowers the centre-of-mass offset from 0.184 to 0.084.
    /// </summary>
    void setupVehicleParams()
    {
        var vehicle = Vehicles.instance.getByName(Registry.getSelectedVehicle());

        // Brakes
        currentVehicleController.maxBrakeForce = 2500 + vehicle.brakes * 3000;
        currentVehicleController.brakeAssistRatio = 0.3f;
        if (vehicle.brakes >= 0.5f)
        {
            currentVehicleController.brakeAssist = true;
        }
        else
        {
            currentVehicleController.brakeAssist = false;
        }

        //Engine
        currentVehicleController.maxDriveForce = 3000 + vehicle.engine * 3300 + (vehicle.engine == 1 ? 800 : 0);

        //Speed
        currentVehicleController.maxSpeedForward = 5 + vehicle.speed * 65;
        currentVehicleController.maxSpeedReverse = 5 + vehicle.speed * 20;

        //CoM
        currentVehicleController.centerOfMassHeightOffset = 0.184f - vehicle.controls * 0.1f + 0.0f;
        //Controls
        currentVehicleController.tractionControlRatio = 0.3f;
        if (vehicle.controls >= 0.4f)
        {
            currentVehicleController.tractionControl = true;
        }
        else
        {
            currentVehicleController.tractionControl = false;
        }

        //General
        currentVehicleController.aeroDrag = 1.5f;
        currentVehicleController.wheelPositionMode = EVP.VehicleController.PositionMode.Fast;
        currentVehicleController.spinUpdateRate = EVP.VehicleController.UpdateRate.OnUpdate;
    }

    void afterInitActions()
    {
        cameraController.ResetCamera();
    }

    /// <summary>
    /// works every frame
    /// Controller inputs and also I do additional physics thing.
    /// </summary>
    void Update()
    {
        // Nothing runs if Awake did not obtain a VehicleController.
        if (currentVehicleController == null)
        {
            return;
        }
        if (GameManager.instance.isGameFinished)
        {
            // Detaching the camera leaves it in place once the run ends.
            cameraController.target = null;
        }

        // A FullyDamaged flag of 1 in Registry ends the run with a crash. The flag is reset so the
        // death fires only once, and stopTime follows after 5 s.
        if (Registry.getInt("FullyDamaged") == 1 && GameManager.instance.isGameFinished == false)
        {

            Debug.Log("damage");
            GameManager.instance.doDeathAction("CRASH...");
            Registry.setInt("FullyDamaged", 0);
            Invoke("stopTime", 5f);

        }

        // The countdown runs only when the level needs it, time is left and the run is not over;
        // timerFinished fires once, because the counter reaching 0 stops this branch.
        if (GameManager.instance.isTimeTrackerNeeded() && GameManager.instance.timerTime > 0 && !GameManager.instance.isGameFinished)
        {
            GameManager.instance.timerTime -= Time.deltaTime;
            if (GameManager.instance.timerTime <= 0)
            {
                GameManager.instance.timerFinished();
            }
        }

        if (Time.timeScale == 0)
        {
            // Vehicle audio is silenced while time is stopped.
            currentVehicleAudio.enabled = false;
        }
        else
        {
            currentVehicleAudio.enabled = true;
        }

        // Publishes dashboard values through Registry.
        Registry.setInt("show_gear", currentVehicleAudio.simulatedGear);
        Registry.setFloat("show_speed", Mathf.Abs(currentVehicleController.speed));
        Registry.setFloat("show_motor_rpm", currentVehicleAudio.simulatedEngineRpm);


        if (cameraController.target != null)
        {
            // PositionAnimationScript compares its distance against this position.
            Registry.vehicleCurrentPosition = cameraController.target.position;
        }

        Registry.cameraRotation = cameraController.transform.rotation;

        doBasicButtonInput();
    }

    /// <summary>
    /// workds every fisxed time
    /// Physics inputs part separated from pure physics events. This is a try to improve performance.
    /// </summary>
    void FixedUpdate()
    {
        if (currentVehicleController == null)
        {
            return;
        }

        doKeyboardInput();
    }

    void doBasicButtonInput()
    {
        if (InputManager.refresh)
        {

            // The refresh button repairs damage and also resets the vehicle.
            currentVehicleDamage.Repair();
            currentVehicleController.ResetVehicle();
        }

        if (InputManager.switchCamera)
        {
            cameraController.NextCameraMode();
        }
    }

    void doTouchInput()
    {
    }

    /// <summary>
    /// While moving forward faster than 0.1, forward is throttle and reverse is brake. Otherwise
    /// reverse above 0.1 drives backwards with negative throttle, and forward above 0.1 brakes
    /// while rolling backwards faster than 0.1 and throttles when not. For example, at speed -3
    /// with forward 1 the result is throttle 0 and brake 1. With no input at a standstill, both
    /// stay 0.
    /// </summary>
    void doKeyboardInput()
    {
        float zSteering = Mathf.Clamp(InputManager.roll, -1, 1);

        float handBrakeInput = Mathf.Clamp01(InputManager.handBrake);

        float forward = 0.0f;
        float reverse = 0.0f;

        forward = Mathf.Clamp01(InputManager.forward);

        reverse = Mathf.Clamp01(InputManager.reverse);



        float throttleInput = 0;
        float brakeInput = 0;

        float driftForwardSpeed = currentVehicleController.speed;
        float driftForwardSpeedLimit = 0.1f;
        float reverseForwardSpeedLimit = 0.1f;
        if (driftForwardSpeed > driftForwardSpeedLimit)
        {
            throttleInput = forward;
            brakeInput = reverse;
        }
        else if (reverse > reverseForwardSpeedLimit)
        {
            throttleInput = -reverse;
            brakeInput = 0;
        }
        else if (forward > reverseForwardSpeedLimit)
        {
            if (driftForwardSpeed < -driftForwardSpeedLimit)
            {
                throttleInput = 0;
                brakeInput = forward;
            }
            else
            {
                // move first
                throttleInput = forward;
                brakeInput = 0;
            }
        }
        currentVehicleController.steerInput = zSteering;
        currentVehicleController.throttleInput = throttleInput;
        currentVehicleController.brakeInput = brakeInput;
        currentVehicleController.handbrakeInput = handBrakeInput;
    }

    /// <summary>
    /// Runs 5 s after a crash death.
    /// </summary>
    void stopTime()
    {
        TimerUtil.stopTime();
    }
}
