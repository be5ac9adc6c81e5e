/*
 * Parses numbers with the invariant culture, so text such as 1.5 reads the same under any device
 * locale. Also formats money as comma-grouped text and gives shortcuts for creating, timing,
 * parenting and destroying GameObjects.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;

namespace Core.Util
{
    /// <summary>
    /// Small helpers: number parsing, money text and making objects.
    /// </summary>
    public static class Utils
    {
        public static int GetInt(string s)
        {
            // Throws FormatException on non-numeric text and OverflowException outside the int
            // range.
            return int.Parse(s, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        // "1234567" -> "1,234,567"
        public static string ConvertToMoneyString(this string s)
        {
            // Parses as long, so totals past the int range still format; 0 gives 0 and -1500 gives
            // -1,500.
            return long.Parse(s, CultureInfo.InvariantCulture).ToString("#,0", CultureInfo.InvariantCulture);
        }

        // Waits t seconds, makes a copy of prefab at point and destroys it timeDestroy seconds later.
        public static IEnumerator InsObject(float t, GameObject prefab, Vector3 point, float timeDestroy)
        {
            // This is a coroutine: nothing runs until it is passed to StartCoroutine, and the copy
            // is made only after t seconds.
            yield return new WaitForSeconds(t);
            GameObject obj = Object.Instantiate(prefab, point, Quaternion.identity);
            Object.Destroy(obj, timeDestroy);
        }

        public static GameObject CreateObjectFromResource(string path, Vector3 position)
        {
            return Object.Instantiate(Resources.Load<GameObject>(path), position, Quaternion.identity);
        }

        public static GameObject CreateObjectFromPrefab(GameObject prefab, float x, float y)
        {
            return Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
        }

        public static void SetParent(GameObject child, GameObject parent)
        {
            // Setting transform.parent keeps the child's world position.
            child.transform.parent = parent.transform;
        }

        public static float Random(float min, float max)
        {
            return UnityEngine.Random.Range(min, max);
        }
    }
}
