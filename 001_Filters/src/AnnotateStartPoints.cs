/*
 * Rebuilds numbered on-screen markers for the start points of the level in LevelInfo.current
 * whenever that level changes. There is one marker per start point, colored by alliance, and each
 * is placed at the viewport position of the scene object whose name matches the start point.
 */
using UnityEngine;

public class AnnotateStartPoints : MonoBehaviour
{
    public Camera camera;
    public GameObject annotationRed;
    public GameObject annotationBlue;
    public GameObject annotationBlack;

    private LevelInfo shownLevel;

    void Update()
    {
        // Comparing with shownLevel limits the rebuild to a level change rather than every frame;
        // a null level leaves the old markers in place.
        if (LevelInfo.current != null && LevelInfo.current != shownLevel)
        {
            shownLevel = LevelInfo.current;

            foreach (Transform child in transform)
            {
                Destroy(child.gameObject);
            }

            int i = 1;
            foreach (var startPoint in shownLevel.startpoints)
            {
                GameObject prefab;
                switch (startPoint.color)
                {
                    case AllianceColor.Blue:
                        prefab = annotationBlue;
                        break;
                    case AllianceColor.Red:
                        prefab = annotationRed;
                        break;
                    case AllianceColor.None:
                    default:
                        prefab = annotationBlack;
                        break;
                }
                GameObject newAnnotation = (GameObject)Instantiate(prefab, camera.WorldToViewportPoint(GameObject.Find(startPoint.name).transform.position), Quaternion.identity);
                newAnnotation.transform.parent = transform;
                newAnnotation.guiText.text = i.ToString();
                i++;
            }
        }
    }
}
