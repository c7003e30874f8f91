/*
 * Merges the skinned meshes under this object into one SkinnedMeshRenderer added to this
 * GameObject. Start takes the enabled child renderers that share the first enabled renderer's
 * material, builds one shared bone list, remaps each vertex's bone indices into it, and combines
 * the meshes into a single submesh. Source renderers are disabled after merging; renderers with
 * another material stay as they are.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkinnedMeshCombiner : MonoBehaviour
{
	Material baseMat;
	SkinnedMeshRenderer newSkin;
    List<SkinnedMeshRenderer> smRenderers;
    List<LOD_Holder> holders;


    public void Start()
    {
        smRenderers = new List<SkinnedMeshRenderer>();

        List<Transform> bones = new List<Transform>();
		List<BoneWeight> weights = new List<BoneWeight>();
		List<CombineInstance> combineInstances = new List<CombineInstance>();

        // This also picks up renderers on this object itself, before the new one is added.
        SkinnedMeshRenderer[] smRenderer = GetComponentsInChildren<SkinnedMeshRenderer>();
        print(smRenderer.Length);

        foreach (SkinnedMeshRenderer smr in smRenderer)
        {
            if (smr.enabled)
            {
                // The first enabled renderer's shared material becomes the one that all merged
                // parts must match by reference.
                if (baseMat == null)
                {
                    print(smr.name);
                    baseMat = smr.sharedMaterial;
                }
                if (smr.sharedMaterial == baseMat)
                {
                    print(smr.name);
                    smRenderers.Add(smr);
                }
            }
        }

		int numSubs = 0;
        foreach(SkinnedMeshRenderer smr in smRenderers)
		{
			numSubs += smr.sharedMesh.subMeshCount;
		}

		
		int[] meshIndices = new int[numSubs];
		int meshIndex = 0;
		
		for(int smrIndex = 0; smrIndex < smRenderers.Count; smrIndex++)
		{
            SkinnedMeshRenderer smr = smRenderers[smrIndex];
			
			foreach (Transform bone in smr.bones)
			{
				// A bone shared by several meshes is stored once, so the merged list has no
				// duplicates.
				if(!bones.Contains(bone)) bones.Add(bone);
			}
			
			// Weights are appended in the same renderer order as the combine instances, which
			// keeps them aligned with the combined vertices.
			foreach (BoneWeight bw in smr.sharedMesh.boneWeights)
			{
				BoneWeight bWeight = bw;
				// Each local index is turned into its Transform and then into its position in the
				// merged list, which always exists because this renderer's bones were just added.
				bWeight.boneIndex0 = bones.IndexOf(smr.bones[bw.boneIndex0]);
				bWeight.boneIndex1 = bones.IndexOf(smr.bones[bw.boneIndex1]);
				bWeight.boneIndex2 = bones.IndexOf(smr.bones[bw.boneIndex2]);
				bWeight.boneIndex3 = bones.IndexOf(smr.bones[bw.boneIndex3]);
				
				weights.Add(bWeight);
			}
			
			CombineInstance ci = new CombineInstance();
			ci.transform = smr.transform.localToWorldMatrix;
			ci.mesh = smr.sharedMesh;
			
			meshIndices[meshIndex] = ci.mesh.vertexCount;
			meshIndex++;
			
			
			combineInstances.Add(ci);
			
			smr.enabled = false;
		}
		
		List<Matrix4x4> bindposes = new List<Matrix4x4>();
		for(int boneIndex = 0; boneIndex < bones.Count; boneIndex++)
		{
			// Bind poses come from each bone's current world-to-local matrix, which matches the
			// vertices that CombineMeshes moves into world space with each localToWorldMatrix.
			bindposes.Add(bones[boneIndex].worldToLocalMatrix);
		}

        newSkin = gameObject.AddComponent<SkinnedMeshRenderer>();
        newSkin.sharedMesh = new Mesh();
		// Passing true twice merges all submeshes into one and applies the matrices.
		newSkin.sharedMesh.CombineMeshes(combineInstances.ToArray(), true, true);
		newSkin.bones = bones.ToArray();
		newSkin.material = baseMat;
        newSkin.sharedMesh.boneWeights = weights.ToArray();
		newSkin.sharedMesh.bindposes = bindposes.ToArray();
        newSkin.sharedMesh.RecalculateBounds();
    }
}
