/*
 * Reads and writes graph node references, Vector3 values and Unity object references over a binary
 * stream. One constructor sets up reading, with a reader, a node array and a count, and the other
 * sets up writing, leaving the other direction's members unset. Nodes travel as indices, with -1
 * standing for null, and are resolved back through the array. Object references are written as
 * instance ID, name, assembly-qualified type name and a GUID taken from a UnityReferenceHelper.
 * Reading tries the GUID first and then Resources.LoadAll by name.
 */
using UnityEngine;
using Pathfinding;
using Pathfinding.Util;
using System.IO;

namespace Game.Util {
	/** Helper class for serializing and deserializing graph node data,
	 * vectors and Unity object references.
	 */
	public class NodeSerializer {
	
		private readonly GraphNode[] nodes;

		public readonly BinaryReader Reader;

		public readonly BinaryWriter Writer;

		public readonly uint NodeCount;

		/// <summary>
		/// Read mode: Writer stays null, so the write methods cannot be used on this instance.
		/// </summary>
		public NodeSerializer(BinaryReader reader, GraphNode[] nodes, uint nodeCount) {
			Reader = reader;
			this.nodes = nodes;
			NodeCount = nodeCount;
		}

		/// <summary>
		/// Write mode: Reader and the node array stay null and NodeCount is 0, so GetNode throws.
		/// </summary>
		public NodeSerializer(BinaryWriter writer) {
			Writer = writer;
		}

		public int GetNodeIndex(GraphNode node) {
			return node == null ? -1 : node.NodeIndex;
		}

		public Pathfinding.GraphNode GetNode(int index) {
			if (nodes == null) {
				throw new System.Exception(Localization.StringTable.iwi());
			}

			// -1 is the value GetNodeIndex writes for a null node.
			if (index == -1) {
				return null;
			}

			var node = nodes[index];
			if (node == null) throw new System.Exception(Localization.StringTable.iwj() + index + Localization.StringTable.GetText273());
			return node;
		}

		/** Serializes a Vector3 */
		public void WriteVector3(UnityEngine.Vector3 value) {
			Writer.Write(value.x);
			Writer.Write(value.y);
			Writer.Write(value.z);
		}

		/** Deserializes a Vector3 */
		public UnityEngine.Vector3 ReadVector3() {
			return new UnityEngine.Vector3(Reader.ReadSingle(), Reader.ReadSingle(), Reader.ReadSingle());
		}

		/** Deserializes an int */
		public int ReadIntOrDefault(int defaultValue) {
			// Returns the default when fewer than 4 bytes remain: with length 10, position 7 gives
			// 7 > 6 and the default, while position 6 reads bytes 6 to 9.
			if (Reader.BaseStream.Position > Reader.BaseStream.Length-4) return defaultValue;
			return Reader.ReadInt32();
		}

		/** Deserializes a float */
		public float ReadFloatOrDefault(float defaultValue) {
			if (Reader.BaseStream.Position > Reader.BaseStream.Length-4) return defaultValue;
			return Reader.ReadSingle();
		}

		/** Writes a Unity engine object.
		 * This includes null references.
		 */
		public void WriteObjectReference (Object target) {
			if (target == null) {
				// int.MaxValue is the null marker that ReadObjectReference checks for.
				Writer.Write(int.MaxValue);
				return;
			}

			int id = target.GetInstanceID();
			string name = target.name;
			string typeName = target.GetType().AssemblyQualifiedName;
			string guid = string.Empty;

			Component comp = target as Component;
			var go = target as GameObject;
			if (comp != null || go != null) {
				// Object is a Component or GameObject

				if (comp != null && go == null) {
					go = comp.gameObject;
				}

				var helper = go.GetComponent<UnityReferenceHelper>();

				if (helper == null) {
					Debug.Log(Localization.StringTable.iwk()+target.name+Localization.StringTable.ity());
					helper = go.AddComponent<UnityReferenceHelper>();
				}

				helper.Reset();
				guid = helper.GetGUID();
			}

			// The field order must match the reads in ReadObjectReference.
			Writer.Write(id);
			Writer.Write(name);
			Writer.Write(typeName);
			Writer.Write(guid);
		}

		/** Reads a Unity Object reference.
		 * All variables are always read even if the target object is not found or if it does not have an instance ID.
		 */
		public UnityEngine.Object ReadObjectReference () {
			int instanceID = Reader.ReadInt32();
			if (instanceID == int.MaxValue) return null;

			var name = Reader.ReadString();
			var typeName = Reader.ReadString();
			var guid = Reader.ReadString();

			// All fields are already consumed before this check, so returning null here leaves the
			// stream aligned for the next read.
			var type = System.Type.GetType(typeName);

			if (type == null) {
				Debug.LogError(Localization.StringTable.iwl() + typeName + Localization.StringTable.iwm());
				return null;
			}

			// A GUID match ends the search; for non-GameObject types GetComponent may return null,
			// and no name lookup follows.
			if (!string.IsNullOrEmpty(guid)) {
				UnityReferenceHelper[] helpers = Object.FindObjectsOfType(typeof(UnityReferenceHelper)) as UnityReferenceHelper[];

				for (int i = 0; i < helpers.Length; i++) {
					if (helpers[i].GetGUID() == guid) {
						if (type == typeof(GameObject)) {
							return (helpers[i]).gameObject;
						} else {
							return (helpers[i]).GetComponent(type);
						}
					}
				}
			}

			UnityEngine.Object[] objects = Resources.LoadAll(name, type);
			for (int j = 0; j < objects.Length; j++) {
				// Accepts an exact name match, or the only loaded object whatever its name.
				if (objects[j].name == name || objects.Length == 1) {
					return objects[j];
				}
			}

			return null;
		}

	}
}
