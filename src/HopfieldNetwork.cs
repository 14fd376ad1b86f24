/*
 * Builds a fully connected network of binary neurons, one per grid cell, and uses it as an
 * associative memory. AddTemplate copies bInputPattern into the neurons and applies the Hebbian
 * rule to every synapse weight, so bInputPattern must be filled first. Analyze then updates each
 * neuron once, in random order, from the weighted states of the others, and reports how many
 * flipped.
 */
using System;
using System.Collections;

namespace Hopfield_Network_NS
{
	internal class Neuron
	{
		internal bool x;
		internal ArrayList aSynapses;
		
		public Neuron()
		{
			aSynapses = new ArrayList();
		}
	}
	
	internal class Synapse
	{
		internal Neuron[] neurons;
		internal int weight;

		internal Synapse(Neuron neuron1, Neuron neuron2)
		{
			neurons = new Neuron[2];
			neurons[0] = neuron1;
			neurons[1] = neuron2;
			weight = 0;
		}
	}
	
	internal class HopfieldNetwork
	{
		internal string strName;
		internal int iWidth;
		internal int iHeight;
		internal int iTemplates;

		internal ArrayList aNeurons;
		internal ArrayList aSynapses;
		
		internal bool[] bInputPattern;

		internal HopfieldNetwork(int iWidth, int iHeight)
		{
			strName = "Sample Network";
			// CreateNetwork rebuilds everything and resets iTemplates, so calling it again
			// discards all learned weights.
			CreateNetwork(iWidth, iHeight);
		}
		
		internal void CreateNetwork(int iWidth, int iHeight)
		{
			this.iWidth = iWidth; this.iHeight = iHeight;
			iTemplates = 0;
			
			aNeurons = new ArrayList();
			for (int i=0; i < iWidth*iHeight; i++)
			{
				aNeurons.Add(new Neuron());
			}
			aSynapses = new ArrayList();
			// Each ordered pair of distinct neurons gets its own synapse, so every pair is linked
			// twice; a 2x2 grid gives 4 neurons, 12 synapses and 6 entries in each neuron's list.
			foreach(Neuron n1 in aNeurons)
			{
				foreach(Neuron n2 in aNeurons)
				{
					if (n1 != n2)
					{
						Synapse s = new Synapse(n1, n2);
						aSynapses.Add(s);
						n1.aSynapses.Add(s);
						n2.aSynapses.Add(s);
					}
				}
			}
			
			bInputPattern = new bool[iWidth*iHeight];
		}
		
		internal void AddTemplate()
		{
			for (int i=0; i < bInputPattern.Length; i++)
				((Neuron) aNeurons[i]).x = bInputPattern[i];
			foreach(object o in aSynapses)
			{
				Synapse s = (Synapse) o;
				if (s.neurons[0] != s.neurons[1])
				{
					// Hebbian learning law
					s.weight += (s.neurons[0].x == s.neurons[1].x) ? 1 : (-1);
				}
			}
			
			iTemplates++;
		}

		internal int Analyze(HopfieldNetworkApplication w)
		{
			int iTotalCount, iLocalCount;
			int iDataChangedCount = 0;
			Neuron n;
			Synapse s;
			int i;
			int j;
			
			// keep track of neurons that have been updated
			bool[] bNeuronsArrived = new bool[aNeurons.Count];
			for (j=0; j < bNeuronsArrived.Length; j++)
				bNeuronsArrived[j] = false;
			Random rand = new Random();
			// iterate through all the neurons
			iTotalCount = 0;
			// Random draws may repeat a visited neuron, which is skipped, so the loop ends only
			// after every neuron has been updated exactly once.
			while (iTotalCount < aNeurons.Count)
			{
				// select a neuron at random
				i = rand.Next(aNeurons.Count);
				if (!bNeuronsArrived[i])
				{
					bNeuronsArrived[i] = true;
					n = (Neuron) aNeurons[i];
					iTotalCount++;
					iLocalCount = 0;
					// at each neuron, skulk through all the synapses
					foreach(object o in aSynapses)
					{
						s = (Synapse) o;
						if (s.neurons[0] == n)
						{
							// Because each pair has two synapses, each neighbour is counted twice,
							// doubling the field without changing its sign.
							iLocalCount += s.weight * ((s.neurons[1].x) ? 1 : (-1));
						}
						else if (s.neurons[1] == n)
						{
							iLocalCount += s.weight * ((s.neurons[0].x) ? 1 : (-1));
						}
					}
					// update the neuron accordingly
					// A zero field leaves the state unchanged and is not counted as a change.
					if (iLocalCount > 0)
					{
						if (!n.x)
							iDataChangedCount++;
						n.x = true;
					}
					else if (iLocalCount < 0)
					{
						if (n.x)
							iDataChangedCount++;
						n.x = false;
					}
				}
				w.picOutputPattern.Refresh();
			}
			// A result of zero means no neuron changed in this pass.
			return iDataChangedCount;
		}
	}
}
