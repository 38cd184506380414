/*
 * Mission step that switches the player's vehicle between car and plane, then finishes at once.
 * Its target type is saved and restored as a named string through the ExData methods.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using Missions.Events;
public class ChangeDriveNode : MissionNode
{
    public DriveType changeDriveType = DriveType.car;
    void Start ()
    {

    }
    public override void MissionInit()
    {

        // Any type other than car gets the plane suffix, and the renamed node is mirrored to the
        // GameObject.
        if (changeDriveType.ToString() == "car")
        {
            name = name + "(切换至汽车)";

        }
        else
        {
            name = name + "(切换至飞机)";
        }
        gameObject.name = name;
        base.MissionInit();

    }
    public override void MissionStart()
    {
        // The vehicle switch happens before the base start, and MissionComplete follows
        // immediately.
        DriveCarChange.single.ChangeUserDrive(changeDriveType);
        base.MissionStart();
        MissionComplete();
    }
  
    void ChangeDrive()
    {
    }
    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<DriveType>(changeDriveType, "changeDriveType");
    }
    public override void SetExData(List<EasyPrefabsStringData> list)
    {
        base.SetExData(list);

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Name == "changeDriveType")
            {
                // Values matching neither name leave the field unchanged.
                if (list[i].value == DriveType.car.ToString())
                {
                    changeDriveType = DriveType.car;
                }
                if (list[i].value == DriveType.plane.ToString())
                {
                    changeDriveType = DriveType.plane;
                }
            }
        }

    }
    public override void MissionComplete()
    {
        base.MissionComplete();
    }
}
