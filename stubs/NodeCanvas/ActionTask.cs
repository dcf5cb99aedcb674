// Stands in for NodeCanvas's ActionTask: the task API the scripts use, and the graph's part that runs one.
using UnityEngine;
using ParadoxNotion;

namespace NodeCanvas.Framework {

	public enum Status { Failure, Success, Running }

	public abstract class ActionTask {

		bool inited, running;
		string initError;
		Status status;

		protected ActionTask() {
			ReflectionTools.CreateMissingParameters(this);
		}

		public Component agent { get; private set; }
		public float elapsedTime { get; private set; }

		protected virtual string info {
			get { return GetType().Name; }
		}

		protected virtual string OnInit() { return null; }
		protected virtual void OnExecute() { }
		protected virtual void OnUpdate() { }

		public void EndAction() {
			EndAction(true);
		}

		public void EndAction(bool success) {
			status = success ? Status.Success : Status.Failure;
			running = false;
		}

		// What the graph does each frame the task is its current action.
		public Status ExecuteAction(Component agent) {
			this.agent = agent;
			if (!inited) {
				inited = true;
				initError = OnInit();
				if (initError != null) {
					Debug.LogError(info + ": " + initError);
				}
			}
			if (initError != null) {
				return Status.Failure;
			}
			if (running) {
				elapsedTime += Time.deltaTime;
				OnUpdate();
			} else {
				running = true;
				status = Status.Running;
				elapsedTime = 0;
				OnExecute();
			}
			return status;
		}
	}

	public abstract class ActionTask<T> : ActionTask where T : Component {

		public new T agent {
			get { return base.agent as T ?? (base.agent != null ? base.agent.GetComponent<T>() : null); }
		}
	}
}
