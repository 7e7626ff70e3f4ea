using System;
using System.Collections;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

public static class GA_ContinuationManager
{

    class EditorCoroutine
    {
        public EditorCoroutine(IEnumerator routine, Func<bool> done)
        {
            Routine = routine;
            Done = done;
        }

        public IEnumerator Routine { get; private set; }

        public Func<bool> Done { get; private set; }

        public Action ContinueWith { get; private set; }

    }
}
