/*
 * Serializable value types for saved scene data: SaveData wraps a list of ObjectData, and each
 * ObjectData records one object's id, name, material name, and the position and rotation of both
 * the object and its parent. The [Serializable] attribute lets Unity or .NET serialization write
 * their public fields.
 */
using System;
using System.Collections.Generic;
using BuildingStructs;
using Sunbox.Avatars;
using UnityEngine;

namespace BuildingStructs {
    [Serializable]
    public struct SaveData {
        public List<ObjectData> objectDataList;

        /// <summary>
        /// The caller's list is kept by reference, so later changes to that list show up in this
        /// SaveData.
        /// </summary>
        public SaveData(List<ObjectData> objectDataList) {
            this.objectDataList = objectDataList;
        }
    }

    [Serializable]
    public struct ObjectData {
        public int id;
        public string name;
        public string material;
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 parentPosition;
        public Quaternion parentRotation;

        public ObjectData(int id, string name, string material, Vector3 position, Quaternion rotation, Vector3 parentPosition, Quaternion parentRotation) {
            this.id = id;
            this.name = name;
            this.material = material;
            this.position = position;
            this.rotation = rotation;
            this.parentPosition = parentPosition;
            this.parentRotation = parentRotation;
        }
    }
}
