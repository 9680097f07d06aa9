/*
 * Checks whether a level file for the current cuisine exists under persistent storage, and reads
 * level XML into objects. checkForCuisine stores the chosen folder name in the cuisine field.
 * loadXMLfromDirectory reuses that field, so checkForCuisine must run first. The Deserialize
 * methods parse XML from a file path or from an already decrypted string.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public class meFireLoadXmlOnLevelStart : MonoBehaviour
{
    public static meFireLoadXmlOnLevelStart fireLoadXmlOnLevelStart;
    public LevelConfigure.Level currentLevel;
    public bool isCuisine;
    public string cuisine;

    // Use this for initialization
    void Start()
    {
        // The static reference is set here, so it stays null for callers that run before this
        // Start.
        fireLoadXmlOnLevelStart = this;
        isCuisine = false;
        cuisine = string.Empty;
    }
    
    // Update is called once per frame
    void Update()
    {

    }
    public bool checkForCuisine(int currentLevel)
    {
        // With no names from meFireCompleteTask, fixed folder names are used. An enum value not
        // listed keeps whatever cuisine already held.
        if (meFireCompleteTask.Instance.CuisineNames.Count < 1)
        {
            if (meGameController.CurrentCusine == EnumCusine.Northen)
            {
                cuisine = "north";
            }
            else if (meGameController.CurrentCusine == EnumCusine.Southern)
            {
                cuisine = "south";
            }
            else if (meGameController.CurrentCusine == EnumCusine.Coastal)
            {
                cuisine = "coastal";
            }
            else if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
            {
                cuisine = "indoChina";
            }

            // Example path for coastal level 3 is
            // persistentDataPath/Levels/coastal/Level/level3.res. This branch leaves isCuisine
            // unchanged.
            if (File.Exists(Application.persistentDataPath + "/Levels/" + cuisine + "/Level/level" + currentLevel + ".res"))
            {
                return true;
            } 
            else 
            {
                return false;
            } 
        }
        // Northen, Southern, Coastal and IndoChiense map to CuisineNames indexes 0 to 3, so
        // IndoChiense needs at least four entries.
        if (meGameController.CurrentCusine == EnumCusine.Northen)
        {
            cuisine = meFireCompleteTask.Instance.CuisineNames[0];
            isCuisine = isCuisineXMLavailable(cuisine, currentLevel);
        }
        else if (meGameController.CurrentCusine == EnumCusine.Southern)
        {
            cuisine = meFireCompleteTask.Instance.CuisineNames[1];
            isCuisine = isCuisineXMLavailable(cuisine, currentLevel);
        }
        else if (meGameController.CurrentCusine == EnumCusine.Coastal)
        {
            cuisine = meFireCompleteTask.Instance.CuisineNames[2];
            isCuisine = isCuisineXMLavailable(cuisine, currentLevel);
        }
        else if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
        {
            cuisine = meFireCompleteTask.Instance.CuisineNames[3];
            isCuisine = isCuisineXMLavailable(cuisine, currentLevel);
        } else {
            isCuisine = false;
        }

        return isCuisine;
    }

    public bool isCuisineXMLavailable(string cuisine, int levelNo)
    {
        string path = Application.persistentDataPath + "/Levels/" + cuisine + "/Level/level" + levelNo + ".res";
        if (File.Exists(path))
        {
            Debug.Log("Level Load :: meFireLoadXmlOnLevelStart file exist !!!");
            return true;
        }

        Debug.Log("Level Load :: meFireLoadXmlOnLevelStart file does not exist !!!");
        return false;
    }

    public void loadXMLfromDirectory(int levelNo)
    {
        // Builds the same path as isCuisineXMLavailable from the stored cuisine and only logs when
        // the file exists.
        string path = Application.persistentDataPath + "/Levels/" + cuisine + "/Level/level" + levelNo + ".res";
        if (File.Exists(path))
        {
            Debug.Log("  File is LOADED ");
        }
    }
    

    public static T Deserialize<T>(string path)
    {
        if(File.Exists(path))
        {
            Debug.Log("  file exists ");
        }
        XmlDocument doc = new XmlDocument();
        // The serializer always targets LevelConfigure.Level whatever T is, so the cast below only
        // succeeds for a compatible T.
        XmlSerializer serializer = new XmlSerializer(typeof(LevelConfigure.Level));
        StreamReader reader = new StreamReader(path);
        // Ignoring DTDs and nulling the resolver keeps the reader from processing doctype
        // declarations or fetching external resources.
        XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };

        T deserializedObject = (T)serializer.Deserialize(XmlReader.Create(reader, settings));

        reader.Close();

        return (deserializedObject);
    }

    public static T DeserializeDecrypted<T>(string decryptedString)
    {
        XmlDocument doc = new XmlDocument();
        XmlSerializer serializer = new XmlSerializer(typeof(LevelConfigure.Level));
        StringReader reader = new StringReader(decryptedString);
        XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };

        T deserializedObject = (T)serializer.Deserialize(XmlReader.Create(reader, settings));


        reader.Close();

        return (deserializedObject);
    }
}
